/*
 * Holds video-effect tracks and their segments in a caller-supplied list of tracks kept by
 * reference. Like SegmentsBase, it adds and removes segments by track ID and reorders a track by
 * BeginTime after each insert. Unlike SegmentsBase, it takes no lock, does not set the segment's
 * Type and never numbers clip contents. GetSegments returns contents of any type across tracks.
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
    public class VideoEffectContext : IDisposable
    {
        List<TrackContent> _tracks;
        public VideoEffectContext(List<TrackContent> tracks)
        {
            _tracks = tracks;
        }

        public void AddTrack(string trackId)
        {
            // New tracks are never main tracks and are not checked for duplicate IDs.
            _tracks.Add(new TrackContent(TrackType.VideoEffectTrack, trackId, false));
        }
        /// <summary>
        /// 判断内容是否存在
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool Exists(ContentBase content)
        {
            // Precondition: the track named by content.TrackID must exist.
            return _tracks.FirstOrDefault(t => t.ID == content.TrackID).Segments.Exists(t => t.ID == content.ID);
        }
        /// <summary>
        /// 每次添加新的Segment都需要添加到某个轨道
        /// </summary>
        /// <param name="content"></param>
        public void Add(ContentBase content)
        {
            // The segment's Type is not set here, unlike segments built by SegmentsBase.
            var segment = new Segment()
            {
                Content = content
            };
            var track = _tracks.FirstOrDefault(t => t.ID == segment.TrackID);
            track.Segments.Add(segment);
            SortData(track);
        }
        /// <summary>
        /// 删除选中的Segment
        /// </summary>
        /// <param name="content"></param>
        public void Delete(ContentBase content)
        {
            // No re-sort follows, since removing items keeps the remaining order.
            _tracks.FirstOrDefault(t => t.ID == content.TrackID).Segments.RemoveAll(t => t.ID == content.ID);
        }
        /// <summary>
        /// Only reorders by BeginTime; no content's Index is set.
        /// </summary>
        private void SortData(TrackContent track)
        {
            var sortList = track.Segments.OrderBy(t => t.BeginTime).ToList();
            // As in SegmentsBase, a new list object replaces the track's Segments.
            track.Segments = new List<Segment>();
            foreach (var item in sortList)
            {
                track.Segments.Add(item);
            }
        }

        public void Sort(string trackId)
        {
            // Precondition: trackId must name an existing track.
            var track = _tracks.FirstOrDefault(t => t.ID == trackId);
            SortData(track);
        }
        /// <summary>
        /// 获取所有的Content
        /// </summary>
        /// <param name="trackId">为空则获取所有</param>
        /// <returns></returns>
        public List<T> GetSegments<T>(string trackId = "") where T : ContentBase
        {
            var segmentsList = new List<T>();
            foreach (var item in _tracks)
            {
                // Without a trackId, every segment on every track is taken; with one, only
                // segments whose TrackID matches, from whichever track holds them.
                var data = item.Segments.Select(t => t.Content as T);

                if (!string.IsNullOrEmpty(trackId))
                {
                    data = item.Segments.Where(segment => segment.TrackID == trackId).Select(t => t.Content as T);
                }
                // Contents that are not a T are dropped; the result is ordered by BeginTime.
                segmentsList.AddRange(data.Where(t => t != null));
            }
            return segmentsList.OrderBy(t => t.BeginTime).ToList();
        }
        /// <summary>
        /// Does nothing; no state is released.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
