/*
 * Reads and edits the animation segments kept on the project's video tracks. It works on the track
 * collection it was given, so Add and Delete change that collection in place. Lookups filter each
 * track's Segments by MaterialType.Animation.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;
namespace MovieMaker.DataBase.DbContext
{
    public class AnimationContext
    {
        private VideoTracks m_stTracks;

        public AnimationContext(VideoTracks in_stTracks)
        {
            m_stTracks = in_stTracks;
        }

        public List<AddClipContent> GetByMediaClip(AddClipContent in_stMediaClip)
        {
            List<AddClipContent> result = new List<AddClipContent>();
            foreach (var track in m_stTracks)
            {
                // Picks animations on every track whose start lies inside the clip, both ends
                // inclusive; a segment starting before the clip is left out even if it overlaps.
                var items = track.Segments.Where(item => (item.BeginTime >= in_stMediaClip.BeginTime && item.BeginTime <= in_stMediaClip.EndTime && item.RawModel._Type == MaterialType.Animation));
                result.AddRange(items);
            }
            return result;
        }

        public bool Exists(AddClipContent in_stClipConent)
        {
            // Finds the track by the clip's TrackID and then matches segments by ID, not by
            // object, so a track with that TrackID must exist.
            return m_stTracks.FirstOrDefault(t => t.ID == in_stClipConent.TrackID).Segments.Exists(t => t.ID == in_stClipConent.ID);
        }
        public void Add(AddClipContent stClipConent)
        {
            m_stTracks.FirstOrDefault(t => t.ID == stClipConent.TrackID).Segments.Add(stClipConent);
        }
        /// <summary>
        /// 获取动画片段
        /// </summary>
        /// <returns></returns>
        public List<AddClipContent> GetAnimationsSegments()
        {
            List<AddClipContent> animationsSegments = new List<AddClipContent>();
            foreach(var track in m_stTracks)
            {
                // Collects animations from every track, in track order. The returned list is new,
                // but it holds the same segment objects.
                animationsSegments.AddRange(track.Segments.FindAll(t => t.RawModel._Type == MaterialType.Animation));
            }
            return animationsSegments;
        }

        public void Delete(AddClipContent in_stClipContent)
        {
            // Removal goes by the list's equality on the clip object itself, so the clip must sit
            // on the track named by its own TrackID.
            m_stTracks.FirstOrDefault(t => t.ID == in_stClipContent.TrackID).Segments.Remove(in_stClipContent);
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
