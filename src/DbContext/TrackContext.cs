/*
 * Wraps a VideoTracks collection so tracks can be created, added, removed and looked up by ID or
 * Level. Every method works on the collection passed to the constructor, so the parameterless
 * constructor must not be used before a collection is supplied.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.DbContext
{
    public class TrackContext
    {
        private VideoTracks m_stTracks;
        public VideoTracks VideoTracks { get => m_stTracks; }
        public TrackContext() { }
        public TrackContext(VideoTracks in_stTracks) 
        {
            m_stTracks = in_stTracks;
        }

        /// <summary>
        /// Adds the given track as is and returns the same instance, so a call can be chained.
        /// </summary>
        public AddTrackContent Add(AddTrackContent in_stTrackContent)
        {
            m_stTracks.Add(in_stTrackContent);
            return in_stTrackContent;
        }

        /// <summary>
        /// Builds the track through the AddTrackContent factory below, then adds it; the factory
        /// alone does not add it to the collection.
        /// </summary>
        public AddTrackContent Add(TrackType trackType,string trackID, int in_iLevel,bool isMain = false)
        {
            AddTrackContent stContent = AddTrackContent(trackType, trackID, in_iLevel, isMain);
            m_stTracks.Add(stContent);
            return stContent;
        }

        /// <summary>
        /// Segments are cleared before removal, so any other holder of this track object also sees
        /// it empty afterwards.
        /// </summary>
        public void Delete(AddTrackContent in_stTrackContent)
        {
            in_stTrackContent.Segments.Clear();
            m_stTracks.Remove(in_stTrackContent);
        }

        public AddTrackContent AddTrackContent(TrackType trackType, string trackID, int in_iLevel, bool isMain = false)
        {
            AddTrackContent stAddTrackContent = new AddTrackContent(trackType, trackID,isMain);
            stAddTrackContent.Level = in_iLevel;
            return stAddTrackContent;
        }
        public AddTrackContent GetTrackById(string in_strTrack)
        {
            if (m_stTracks.Count <= 0)
            {
                return null;
            }

            // Returns the first track whose ID matches, or null when none matches.
            return m_stTracks.Find(t => t.ID == in_strTrack);
        }

        public AddTrackContent GetTrackByLvel(int in_iLevel) 
        {
            if (m_stTracks.Count <= 0)
            {
                return null;
            }

            // Returns the first track at the given Level. If several tracks share a Level, later
            // ones are never returned.
            return m_stTracks.Find((t) => { return t.Level == in_iLevel; });
        }

        public AddTrackContent LastOrDefault()
        {
            return m_stTracks.LastOrDefault();
        }

        /// <summary>
        /// Rebuilds the collection sorted by ascending Level. OrderBy keeps equal Levels in their
        /// old order. The field then points to a new object, so anyone holding the old VideoTracks
        /// reference does not see the new order.
        /// </summary>
        private void UpdateOrder()
        {
            VideoTracks newVideoTracks = new VideoTracks();
            m_stTracks.OrderBy(t => t.Level).ToList().ForEach((t) => {
                newVideoTracks.Add(t);
            });
            m_stTracks = newVideoTracks;
        }
    }
}
