/*
 * Keeps the segments of one material type inside a caller-supplied list of tracks, held by
 * reference so that other holders of the list see every change. Add and Delete find the target
 * track by ID, change its Segments list and then call SortData. For video, audio, image and text,
 * SortData rebuilds the list in BeginTime order and renumbers clip contents. GetSegments reads
 * back only segments of this context's type. Changes and reads share one lock object per instance.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class SegmentsBase:IDisposable
    {
        /// <summary>
        /// Not copied: this is the same list object passed to the constructor.
        /// </summary>
        protected List<TrackContent> Tracks;

        protected MaterialType Type;
        /// <summary>
        /// Guards Add, Delete, SortData and GetSegments. Monitor locks are reentrant, so SortData
        /// can lock again while Add or Delete already holds it.
        /// </summary>
        private object _lockObject=new object();
        public SegmentsBase(List<TrackContent> tracks, MaterialType type)
        {
            Tracks = tracks;
            Type = type;
        }

        /// <summary>
        /// 判断内容是否存在
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool Exists(ContentBase content)
        {
            // Precondition: a track whose ID equals content.TrackID must be in Tracks. The segment
            // is matched by content ID only.
            return Tracks.FirstOrDefault(t => t.ID == content.TrackID).Segments.Exists(t => t.ID == content.ID);
        }
        /// <summary>
        /// 每次添加新的Segment都需要添加到某个轨道
        /// </summary>
        /// <param name="content"></param>
        public void Add(ContentBase content)
        {
            lock (_lockObject)
            {
                // The new segment is stamped with this context's Type, which GetSegments later
                // filters on.
                var segment = new Segment()
                {
                    Content = content,
                    Type = Type
                };
                var track = Tracks.FirstOrDefault(t => t.ID == segment.TrackID);
                track.Segments.Add(segment);
                // Re-sorting after every insert keeps the track ordered by BeginTime and its clip
                // indexes current.
                SortData(track);
            }
        }
        /// <summary>
        /// 删除选中的Segment
        /// </summary>
        /// <param name="content"></param>
        public void Delete(ContentBase content)
        {
            lock (_lockObject)
            {
                var track = Tracks.FirstOrDefault(t => t.ID == content.TrackID);
                track.Segments.RemoveAll(t => t.ID == content.ID);
                SortData(track);
            }
        }
        private void SortData(TrackContent track)
        {
            // Other types, such as Transition, skip sorting and keep insertion order.
            if (Type == MaterialType.Video || Type == MaterialType.Audio || Type == MaterialType.Image||Type==MaterialType.Text)
            {
                lock (_lockObject)
                {
                    var index = 0;
                    var sortList = track.Segments.OrderBy(t => t.BeginTime).ToList();
                    // A new list replaces the old one, so a reference to the previous Segments
                    // list taken elsewhere no longer reflects the track.
                    track.Segments = new List<Segment>();
                    foreach (var item in sortList)
                    {
                        track.Segments.Add(item);
                        // Only AddClipContent items are numbered, consecutively in BeginTime
                        // order. For begin times 5 (clip), 0 (clip) and 3 (other), the clip at 0
                        // gets Index 0 and the clip at 5 gets Index 1; the other content is not
                        // counted.
                        if (item.Content is AddClipContent data)
                        {
                            data.Index = index;
                            index++;
                        }
                    }
                }
            }
        }

        public void Sort(string trackId)
        {
            var track = Tracks.FirstOrDefault(t => t.ID == trackId);
            SortData(track);
        }

        /// <summary>
        /// 获取所有的Content
        /// </summary>
        /// <param name="trackId">为空则获取所有</param>
        /// <returns></returns>
        public List<T> GetSegments<T>(string trackId = "") where T : ContentBase
        {
            lock (_lockObject)
            {
                var segmentsList = new List<T>();
                // ToArray iterates a snapshot, so a change to the track list does not disturb this
                // loop.
                foreach (var item in Tracks.ToArray())
                {
                    if (!string.IsNullOrEmpty(trackId))
                    {
                        if (item.ID == trackId)
                        {
                            // A segment must match both this context's type and the requested
                            // track. Contents that are not a T become null and are dropped.
                            var data = item.Segments.Where(segment => segment.Type == Type && segment.TrackID == trackId)
                                .Select(t => t.Content as T);

                            if (data.Any())
                                segmentsList.AddRange(data.Where(t => t != null));
                        }
                    }
                    else
                    {
                        var data = item.Segments.Where(segment => segment.Type == Type).Select(t => t.Content as T);

                        if (data.Any())
                            segmentsList.AddRange(data.Where(t => t != null));
                    }

                }
                // Results from all tracks are merged into one list ordered by BeginTime.
                return segmentsList.OrderBy(t => t.BeginTime).ToList();
            }
        }
        /// <summary>
        /// Does nothing; no state is released.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
