/*
 * Manages the tracks themselves in a caller-supplied list held by reference, so tracks added or
 * removed here are seen by any segment context built on the same list. Tracks can be added as
 * ready objects or built from type, ID and level, and lookups go by ID. Unlike the type-filtered
 * version in SegmentsBase, GetSegments collects contents of any material type across tracks. No
 * locking is done here.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class TrackContext : IDisposable
    {
        List<TrackContent> _tracks;

        public TrackContext(List<TrackContent> tracks)
        {
            _tracks = tracks;
        }

        /// <summary>
        /// Adds the given object as is, without checking for a duplicate ID.
        /// </summary>
        public TrackContent Add(TrackContent trackContent)
        {
            _tracks.Add(trackContent);
            return trackContent;
        }

        public int Count { get => _tracks.Count; }
        public List<TrackContent> VideoTracks
        {
            get
            {
                // Despite the name, returns every track, whatever its type, as a new list ordered
                // by Level; returns null if the list is null.
                return _tracks?.OrderBy(t => t.Level).ToList();
            }
        }
        public List<T> GetSegments<T>(string trackId = "") where T : ContentBase
        {
            List<T> segmentsList = new List<T>();
            foreach (var item in _tracks)
            {
                if (!string.IsNullOrEmpty(trackId))
                {
                    if (trackId == item.ID)
                    {
                        // No material-type filter applies: every content castable to T on the
                        // matching track is returned, ordered by BeginTime at the end.
                        var listSegment = item.Segments.Where(segment => segment.TrackID == trackId).Select(t => t.Content as T);
                        segmentsList.AddRange(listSegment.Where(t => t != null));
                    }
                }
                else
                {
                    var listSegment = item.Segments.Select(t => t.Content as T);
                    segmentsList.AddRange(listSegment.Where(t => t != null));
                }
            }
            return segmentsList.OrderBy(t => t.BeginTime).ToList();
        }
        #region TrackContent
        /// <summary>
        /// 添加Track
        /// </summary>
        /// <param name="trackType"></param>
        /// <param name="trackID"></param>
        /// <param name="level"></param>
        public TrackContent Add(TrackType trackType, string trackID, int level, bool isMain = false)
        {
            // Duplicate track IDs are not checked; with duplicates, GetTrackById returns the first
            // match.
            var track = AddTrackContent(trackType, trackID, level, isMain);
            _tracks.Add(track);
            return track;
        }

        /// <summary>
        /// 删除Track
        /// </summary>
        /// <param name="trackContent"></param>
        public void Delete(TrackContent trackContent)
        {
            // Clearing first empties the TrackContent object itself, so anyone still holding it
            // sees no segments after removal.
            trackContent.Segments.Clear();
            _tracks.Remove(trackContent);
        }
        /// <summary>
        /// 创建轨道数据
        /// </summary>
        /// <param name="trackType"></param>
        /// <param name="trackID"></param>
        /// <param name="level"></param>
        public TrackContent AddTrackContent(TrackType trackType, string trackID, int level, bool isMain = false)
        {
            // Builds the track without adding it to the list; Add does that.
            return new TrackContent(trackType, trackID, isMain)
            {
                Level = level,
            };
        }
        /// <summary>
        /// 找到指定轨道
        /// </summary>
        /// <param name="in_strTrack"></param>
        /// <returns></returns>
        public TrackContent GetTrackById(string in_strTrack)
        {
            // Returns null both when the list is empty and when no track has this ID.
            if (_tracks.Count > 0)
            {
                return _tracks.Find(t => t.ID == in_strTrack);
            }
            return null;
        }
        #endregion
        public void Dispose()
        {
        }
    }
}
