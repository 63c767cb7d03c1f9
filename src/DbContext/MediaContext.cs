/*
 * Manages the main video track. It is an ordered list of clips laid end to end, and the insert
 * methods keep any placeholder clip last. Each clip's length comes from its In and Out strings
 * parsed as integers. UpdateAllStartTime rewrites BeginTime, EndTime and Index for the whole list;
 * add, insert and delete call it after changing the list, while Move does not. The transition list
 * is read only by the time lookup, and queries either skip the placeholder or include it depending
 * on the method.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.DbContext
{
    public class MediaContext
    {
        private TrackVideos m_stTrackVideos;

        private TrackTransitions m_stTrackTransitions;

        public MediaContext(TrackVideos in_stTrackVideos, TrackTransitions in_stTrackTransitions)
        {
            m_stTrackVideos = in_stTrackVideos;
            m_stTrackTransitions = in_stTrackTransitions;
        }

        public List<AddClipContent> Videos()
        {
            List<AddClipContent> lstVideos = new List<AddClipContent>();
            lstVideos.AddRange(m_stTrackVideos.Where(t => !t.PlaceholderMedia));
            return lstVideos;
        }

        public List<AddClipContent> VideosWithPlaceholderMedia()
        {
            List<AddClipContent> result = new List<AddClipContent>();
            result.AddRange(m_stTrackVideos);

            return result;
        }

        public int GetMaxTime()
        {
            if (m_stTrackVideos == null || m_stTrackVideos.Count == 0)
                return 0;

            // Includes the placeholder, so the result can exceed GetMaxTimeWhitoutPlaceholder.
            return m_stTrackVideos.Max(t => t.EndTime);
        }
        public int GetMaxTimeWhitoutPlaceholder()
        {
            if (m_stTrackVideos == null || m_stTrackVideos.Count == 0)
                return 0;

            var noPlaceholderVideos = m_stTrackVideos.Where(t => !t.PlaceholderMedia);
            // A track holding only the placeholder reports 0.
            if (noPlaceholderVideos.Count() == 0)
                return 0;

            return noPlaceholderVideos.Max(t => t.EndTime);
        }

        // 提供给外部 查询VideoTrack内容数量使用
        public int Count()
        {
            return m_stTrackVideos.Count;
        }

        public AddClipContent Find(Predicate<AddClipContent> match)
        {
            return m_stTrackVideos.Find(match);
        }

        public Tuple<int, int> GetInOutInTrack(AddClipContent clip)
        {
            if(clip == null)
            {
                return null;
            }

            // IndexOf matches by equality, so the clip itself must be in the list; otherwise the
            // result is null.
            int index = m_stTrackVideos.IndexOf(clip);
            if(index == -1)
            {
                return null;
            }
            int iMediaBeginTime = 0;
            int iMediaEndTime;

            // Sums the inclusive lengths (Out - In + 1) of all earlier clips, the same arithmetic
            // UpdateAllStartTime uses, so the result matches the clip's BeginTime and EndTime
            // after that update.
            for (int i = 0; i < index; i++)
            {
                iMediaBeginTime += int.Parse(m_stTrackVideos[i].Out) - int.Parse(m_stTrackVideos[i].In) + 1;
            }

            iMediaEndTime = iMediaBeginTime + int.Parse(clip.Out) - int.Parse(clip.In);

            return Tuple.Create(iMediaBeginTime, iMediaEndTime);
        }

        public AddClipContent FindByIndex(int in_iIndex)
        {
            if (in_iIndex >= 0 && in_iIndex < m_stTrackVideos.Count)
            {
                AddClipContent stClipContent = m_stTrackVideos[in_iIndex];
                // An index that lands on the placeholder returns null, just like an out-of-range
                // index.
                if (!stClipContent.PlaceholderMedia)
                {
                    return stClipContent;
                }
            }
            return null;
        }



        public AddClipContent FindByID(string id)
        {
            return m_stTrackVideos.Find(t => t.ID == id);
        }

        /// <summary>
        /// 判断轨道中是否包含该Index索引
        /// </summary>
        /// <param name="in_iIndex"></param>
        /// <returns></returns>
        public bool HasElement(int in_iIndex)
        {
            return in_iIndex < m_stTrackVideos.Count;
        }

        public void AddVideos(AddClipContent in_stClipContent)
        {
            // Goes before the placeholder, which stays last.
            m_stTrackVideos.Insert(Videos().Count, in_stClipContent);
            UpdateAllStartTime();
        }

        public void InsertVideos(int in_iIndex, AddClipContent in_stClipContent)
        {
            // Taking the placeholder out and appending it again keeps it last, whatever in_iIndex
            // is.
            var placeholderMedia = this.FindPlaceholderMedia();
            if (placeholderMedia != null)
            {
                m_stTrackVideos.Remove(placeholderMedia);
            }

            m_stTrackVideos.Insert(in_iIndex, in_stClipContent);

            if (placeholderMedia != null)
            {
                m_stTrackVideos.Add(placeholderMedia);
            }

            UpdateAllStartTime();
        }

        public List<AddClipContent> QueryVideoClipContentAfterIndex(int in_iStartIndex)
        {
            List<AddClipContent> lstAddClipContent = new List<AddClipContent>();
            // Includes the placeholder when present; a start index at or past Count yields an
            // empty list.
            for (int i = in_iStartIndex; i < m_stTrackVideos.Count; i++)
            {
                lstAddClipContent.Add(m_stTrackVideos[i]);
            }

            return lstAddClipContent;
        }

        public void Delete(AddClipContent in_stClipContent)
        {
            m_stTrackVideos.Remove(in_stClipContent);
            UpdateAllStartTime();
        }

        public void Delete(List<AddClipContent> in_lstClipContent)
        {
            // Removes every clip equal to any listed one, then lays out the whole track again.
            m_stTrackVideos.RemoveAll(t => in_lstClipContent.Contains(t));
            UpdateAllStartTime();
        }

        public AddClipContent GetMediaItemByTime(int in_iTime)
        {
            AddClipContent addClipContent = null;
            // Scans clips in order and returns the first whose inclusive BeginTime to EndTime
            // range holds the time. It returns null when none does, for example for a time past
            // the last EndTime.
            for (int i = 0; i < m_stTrackVideos.Count; i++)
            {
                AddClipContent stVideo = m_stTrackVideos[i];
                int iBeginTime = stVideo.BeginTime;
                int iEndTime = stVideo.EndTime;

                // in_iTime 是否在当前媒体片段的可见时间段内
                if (in_iTime >= iBeginTime && in_iTime <= iEndTime)
                {
                    addClipContent = stVideo;
                    break;
                }

                // in_iTime 是否在当前媒体片段的不可见时间段内
                if (i > 0 && i < m_stTrackTransitions.Count)
                {
                    // The transition at the clip's own index gives a length through its In string.
                    // A time within that length after the clip's start maps to the previous clip.
                    int iTransitionTime = int.Parse(m_stTrackTransitions[i].In);
                    if (in_iTime >= iBeginTime && in_iTime < iBeginTime + iTransitionTime)
                    {
                        addClipContent = m_stTrackVideos[i - 1];
                        break;
                    }
                }
            }

            return addClipContent;
        }
        public void Move(int in_iSrcIndex, int in_iDesIndex)
        {
            List<AddClipContent> lstVideos = Videos();
            // in_iSrcIndex counts only non-placeholder clips.
            AddClipContent stVideo = lstVideos[in_iSrcIndex];

            if (in_iDesIndex >= lstVideos.Count)
            {
                // Pulling the destination back by one keeps the moved clip before the placeholder.
                // For example, with clips A and B and then the placeholder, moving A to 2 removes
                // A and inserts it at 1, giving B, A, placeholder.
                --in_iDesIndex;
            }

            m_stTrackVideos.Remove(stVideo);
            m_stTrackVideos.Insert(in_iDesIndex, stVideo);
        }
        public AddClipContent FindPlaceholderMedia()
        {
            // Returns the first placeholder found, or null when the track has none.
            return m_stTrackVideos.Where(t => t.PlaceholderMedia).FirstOrDefault();
        }

        public void UpdateAllStartTime()
        {
            // Lays clips back to back from 0. Each clip spans Out - In inclusive, and the next
            // clip starts one after its end. For example, In 0 and Out 99 give 0 to 99, then In 10
            // and Out 59 give 100 to 149. In and Out must parse as integers, or int.Parse throws.
            int iTimeLineStartTime = 0;

            for (var index = 0; index < m_stTrackVideos.Count; ++index)
            {
                var mediaItem = m_stTrackVideos[index];

                mediaItem.BeginTime = iTimeLineStartTime;
                mediaItem.EndTime = iTimeLineStartTime + int.Parse(mediaItem.Out) - int.Parse(mediaItem.In);
                iTimeLineStartTime += (int.Parse(mediaItem.Out) - int.Parse(mediaItem.In) + 1);
                mediaItem.Index = index;
            }
        }
    }
}
