/*
 * Reads and edits the animation segments stored in the shared VideoTracks list. Each call either
 * walks every track or finds one track by the clip's TrackID, then filters or edits that track's
 * Segments. The queries pick out animations by RawModel._Type being MaterialType.Animation. Add,
 * Exists and Delete act on whatever clip they are given. The tracks list is held by reference, so
 * edits here show up wherever else that list is read.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public class AnimationContext
    {
        /// <summary>
        /// The same track collection that DbHelper also passes to TrackContext and TextContext.
        /// </summary>
        private VideoTracks m_stTracks;

        public AnimationContext(VideoTracks in_stTracks)
        {
            m_stTracks = in_stTracks;
        }

        public List<AddClipContent> GetByMediaClip(AddClipContent in_stMediaClip)
        {
            List<AddClipContent> result = new List<AddClipContent>();
            foreach (var t in m_stTracks)
            {
                // An animation matches when it starts inside the media clip's span, both ends
                // inclusive; segments starting before the clip but overlapping it are not
                // returned.
                var items = t.Segments.Where(item => item.BeginTime >= in_stMediaClip.BeginTime && item.BeginTime <= in_stMediaClip.EndTime && item.RawModel._Type == MaterialType.Animation);
                result.AddRange(items);
            }
            return result;
        }

        public bool Exists(AddClipContent in_stClipConent)
        {
            // Compares segment IDs only within the clip's own track, so a segment with the same ID
            // on another track is not found.
            return m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID).Segments.Exists(t => t.ID == in_stClipConent.ID);
        }

        public void Add(AddClipContent stClipConent)
        {
            var track = m_stTracks.FirstOrDefault(t => t.ID == stClipConent.TrackID);
            track.Segments.Add(stClipConent);
        }

        public List<AddClipContent> GetAnimationsSegments()
        {
            List<AddClipContent> lstAnimations = new List<AddClipContent>();
            foreach (var track in m_stTracks)
            {
                // Results follow track order, then segment order within each track.
                lstAnimations.AddRange(track.Segments.FindAll(t => t.RawModel._Type == MaterialType.Animation));
            }
            return lstAnimations;
        }
        public void Delete(AddClipContent in_stClipContent)
        {
            var track = m_stTracks.FirstOrDefault(t => t.ID == in_stClipContent.TrackID);
            // List.Remove drops only the first segment equal to the argument.
            track.Segments.Remove(in_stClipContent);
        }

        public void Delete(List<AddClipContent> in_lstClipContent)
        {
            // Each clip is looked up by its own TrackID, so one list may span several tracks.
            foreach (var clipDatum in in_lstClipContent)
                Delete(clipDatum);
        }
    }
}
