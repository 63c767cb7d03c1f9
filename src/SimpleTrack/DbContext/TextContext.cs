/*
 * Reads and edits the text segments stored in the shared VideoTracks list. Add, Exists and Delete
 * find a track by the clip's TrackID and work on that track's Segments list. The queries walk
 * every track and keep segments whose RawModel._Type is MaterialType.Text. Add and Exists use the
 * looked-up track directly, while Delete does nothing when the track or its segment list is
 * missing.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public class TextContext
    {
        private VideoTracks m_stTracks;

        public TextContext(VideoTracks in_stTracks)
        {
            m_stTracks = in_stTracks;
        }

        public bool Exists(AddClipContent in_stClipConent)
        {
            // Compares segment IDs only within the clip's own track.
            return m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID).Segments.Exists(t => t.ID == in_stClipConent.ID);
        }
        public void Add(AddClipContent in_stClipConent)
        {
            var track = m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID);
            track.Segments.Add(in_stClipConent);
        }

        /// <summary>
        /// Each clip goes to the track named by its own TrackID, in list order.
        /// </summary>
        public void Add(List<AddClipContent> in_lstClipContent)
        {
            foreach (var clipDatum in in_lstClipContent)
                Add(clipDatum);
        }

        public List<AddClipContent> GetByMediaClip(AddClipContent in_stMediaClip)
        {
            List<AddClipContent> result = new List<AddClipContent>();
            foreach (var t in m_stTracks)
            {
                // A text segment matches only when its start falls within the media clip's span,
                // both ends inclusive.
                var items = t.Segments.Where(item => item.BeginTime >= in_stMediaClip.BeginTime && item.BeginTime <= in_stMediaClip.EndTime && item.RawModel._Type == MaterialType.Text);
                result.AddRange(items);
            }
            return result;
        }

        public List<AddClipContent> GetTextSegments()
        {
            List<AddClipContent> lstTexts = new List<AddClipContent>();
            foreach (var track in m_stTracks)
            {
                // Results follow track order, then segment order within each track.
                lstTexts.AddRange(track.Segments.FindAll(t => t.RawModel._Type == MaterialType.Text));
            }
            return lstTexts;
        }

        public void Delete(AddClipContent in_stClipContent)
        {
            var track = m_stTracks.FirstOrDefault(t => t.ID == in_stClipContent.TrackID);
            // The null-conditional calls make a missing track or Segments list a no-op. Otherwise
            // List.Remove drops the first equal segment.
            track?.Segments?.Remove(in_stClipContent);
        }

        public void Delete(List<AddClipContent> in_lstClipContent)
        {
            foreach (var add in in_lstClipContent)
            {
                Delete(add);
            }
        }

    }
}
