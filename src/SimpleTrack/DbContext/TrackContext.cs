/*
 * Holds the project's list of tracks and adds, deletes and looks up tracks in it by ID or by
 * Level. The list is shared by reference with the contexts that edit segments, so a track added or
 * removed here is seen by them at once. The parameterless constructor leaves the list null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public partial class TrackContext
    {
        private VideoTracks m_stTracks;

        /// <summary>
        /// Returns the held list object itself.
        /// </summary>
        public VideoTracks VideoTracks
        {
            get { return m_stTracks; }
        }

        public TrackContext()
        {
            
        }

        public TrackContext(VideoTracks in_stTracks)
        {
            m_stTracks = in_stTracks;
        }

        public AddTrackContent Add(AddTrackContent in_stTrackContent)
        {
            m_stTracks.Add(in_stTrackContent);
            return in_stTrackContent;
        }

        /// <summary>
        /// Builds the track through AddTrackContent below, so it gets in_iLevel as its Level, then
        /// appends it.
        /// </summary>
        public AddTrackContent Add(TrackType trackType, string trackID, int in_iLevel, bool isMain = false)
        {
            var newTrack = AddTrackContent(trackType, trackID, in_iLevel, isMain);
            m_stTracks.Add(newTrack);
            return newTrack;
        }

        public void Delete(AddTrackContent in_stTrackContent)
        {
            // Clears the segments on the track object itself before removing it from the list, so
            // any other reference to that track sees it empty.
            in_stTrackContent.Segments.Clear();
            m_stTracks.Remove(in_stTrackContent);
        }

        /// <summary>
        /// Only creates the track; it is not added to the list.
        /// </summary>
        public AddTrackContent AddTrackContent(TrackType trackType, string trackID, int in_iLevel, bool isMain = false)
        {
            return new AddTrackContent(trackType, trackID, isMain)
            {
                Level = in_iLevel
            };
        }

        public AddTrackContent GetTrackById(string in_strTrack)
        {
            // Returns null for an empty list or when no track has that ID.
            if (m_stTracks.Count <= 0)
            {
                return null;
            }

            return m_stTracks.Find(t => t.ID == in_strTrack);
        }
        public AddTrackContent GetTrackByLvel(int in_iLevel)
        {
            if (m_stTracks.Count <= 0)
            {
                return null;
            }

            // Levels are not checked for uniqueness here; the first track with the level is
            // returned.
            return m_stTracks.Find(t => t.Level == in_iLevel);
        }

        private void UpdateOrder()
        {
            // Builds a new VideoTracks sorted by ascending Level and swaps the field to it. Any
            // other holder of the old list keeps the old order.
            VideoTracks newVideoTracks = new VideoTracks();
            m_stTracks.OrderBy(t => t.Level).ToList().ForEach(t =>
            {
                newVideoTracks.Add(t);
            });
            m_stTracks = newVideoTracks;
        }
    }
}
