/*
 * Reads and edits the text segments on the project's video tracks, telling them apart by
 * MaterialType.Text. DbHelper gives it the same Tracks collection it gives the animation context.
 * Exists and Add look up a track by the clip's TrackID and expect one to exist. Delete does
 * nothing when no track or segment list is found.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;
namespace MovieMaker.DataBase.DbContext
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
            // Matches by segment ID, so a different object with the same ID counts as present.
            return m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID).Segments.Exists(t => t.ID == in_stClipConent.ID);
        }
        public void Add(AddClipContent in_stClipConent)
        {
            m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID).Segments.Add(in_stClipConent);
        }

        public void Add(List<AddClipContent> in_lstClipContent)
        {
            // Each clip goes to the track named by its own TrackID, so one call can fill several
            // tracks.
            foreach (var item in in_lstClipContent)
            {
                this.Add(item);
            }
        }
        public List<AddClipContent> GetByMediaClip(AddClipContent in_stMediaClip)
        {
            List<AddClipContent> result = new List<AddClipContent>();
            foreach (var track in m_stTracks)
            {
                // Matches text by start inside the media clip, ends inclusive; a segment starting
                // earlier is left out.
                var items = track.Segments.Where(item => (item.BeginTime >= in_stMediaClip.BeginTime && item.BeginTime <= in_stMediaClip.EndTime && item.RawModel._Type == MaterialType.Text));
                result.AddRange(items);
            }
            return result;
        }
        /// <summary>
        /// 获取文字片段
        /// </summary>
        /// <returns></returns>
        public List<AddClipContent> GetTextSegments()
        {
            List<AddClipContent> textSegments = new List<AddClipContent>();
            foreach (var track in m_stTracks)
            {
                // The result is grouped by track, in track order, and holds the stored segment
                // objects, not copies.
                textSegments.AddRange(track.Segments.FindAll(t => t.RawModel._Type == MaterialType.Text));
            }
            return textSegments;
        }
        public void Delete(AddClipContent in_stClipContent)
        {
            // The null-conditional steps make a missing track a no-op, and Remove drops only the
            // first equal entry.
            m_stTracks.FirstOrDefault(t => t.ID == in_stClipContent.TrackID)?.Segments?.Remove(in_stClipContent);
        }
        public void Delete(List<AddClipContent> in_lstClipContent)
        {
            foreach (var item in in_lstClipContent)
            {
                this.Delete(item);
            }
        }
    }
}
