using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    /// <summary>
    /// Adds and removes whole tracks in the shared track list; their segments go with them.
    /// </summary>
    public class TrackContext
    {
        private VideoTracks m_stTracks;

        /// <summary>
        /// With this constructor there is no list, so Add and Delete throw.
        /// </summary>
        public TrackContext()
        {

        }

        public TrackContext(VideoTracks in_stTracks)
        {
            m_stTracks = in_stTracks;
        }

        public void Add(AddTrackContent in_stClipContent)
        {
            m_stTracks.Add(in_stClipContent);
        }

        public void Delete(AddTrackContent in_stClipContent)
        {
            m_stTracks.Remove(in_stClipContent);
        }

        public void Delete(List<AddTrackContent> in_lstClipContent)
        {
            foreach (var clipDatum in in_lstClipContent)
                Delete(clipDatum);
        }
    }
}
