/*
 * Manages the audio track list handed in by DbHelper, adding, removing and reading tracks and
 * their segment contents. The list is held by reference, so each Add and Delete changes the
 * model's AudioTracks directly. Reads return new lists: tracks ordered by Level and segments by
 * BeginTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class AudioTrackContext : IDisposable
    {
        private List<TrackContent> _tracks;

        public int Count
        {
            get => _tracks.Count;
        }

        public List<TrackContent> AudioTracks
        {
            // Builds a fresh sorted copy on each access, so changing the returned list adds or
            // removes no tracks; tracks with equal Level keep their list order.
            get => _tracks.OrderBy(t => t.Level).ToList();
        }

        public AudioTrackContext(List<TrackContent> tracks)
        {
            _tracks = tracks;
        }

        public List<T> GetSegments<T>(string trackId = "") where T : ContentBase
        {
            List<T> segmentsList = new List<T>();
            foreach (var track in _tracks)
            {
                // An empty trackId gathers segments from every track; otherwise only the matching
                // track is read, and only its segments whose TrackID also equals trackId. Contents
                // that are not of type T become null through the as-cast and are filtered out.
                if (!string.IsNullOrEmpty(trackId))
                {
                    if (track.ID == trackId)
                    {
                        var tempList = track.Segments.Where(item => item.TrackID == trackId).
                            Select(t => t.Content as T);
                        segmentsList.AddRange(tempList.Where(t => t != null));
                    }
                }
                else
                {
                    var tempList = track.Segments.Select(t => t.Content as T);
                    segmentsList.AddRange(tempList.Where(t => t != null));
                }
            }

            return segmentsList.OrderBy(t => t.BeginTime).ToList();
        }

        public TrackContent Add(TrackType trackType, string trackID, int level, bool isMain = false)
        {
            var newTrack = AddTrackContent(trackType, trackID, level, isMain);
            _tracks.Add(newTrack);
            return newTrack;
        }

        public void Add(TrackContent trackContent)
        {
            _tracks.Add(trackContent);
        }

        public void Delete(TrackContent trackContent)
        {
            // Segments are cleared before removal, so any other holder of this track object sees
            // it empty afterwards.
            trackContent.Segments.Clear();
            _tracks.Remove(trackContent);
        }

        public TrackContent AddTrackContent(TrackType trackType, string trackID, int level, bool isMain = false)
        {
            TrackContent trackContent = new TrackContent(trackType, trackID, isMain)
            {
                IsAudio = true,
                Level = level
            };
            return trackContent;
        }

        public void Dispose()
        {
        }
    }
}
