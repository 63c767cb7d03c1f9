/*
 * Manages the main video track: an ordered TrackVideos list that may hold a placeholder clip kept
 * last, plus the shared TrackTransitions list used to resolve times near clip starts. Clips sit
 * end to end on the timeline. UpdateAllStartTime rebuilds every clip's BeginTime, EndTime and
 * Index from its In and Out points, and the add, insert and delete methods call it after each
 * change. Videos, FindByIndex and GetMaxTimeWhitoutPlaceholder skip the placeholder, while
 * VideosWithPlaceholderMedia, Count and GetMaxTime include it. In and Out are strings and are
 * parsed with int.Parse on each use.
 */
using System;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public class MediaContext
    {
        private TrackVideos m_stTrackVideos;
        /// <summary>
        /// The same list object that TransitionContext holds; only GetMediaItemByTime reads it
        /// here.
        /// </summary>
        private TrackTransitions m_stTrackTransitions;


        public MediaContext(TrackVideos in_stTrackVideos, TrackTransitions in_stTrackTransitions)
        {
            m_stTrackVideos = in_stTrackVideos;
            m_stTrackTransitions = in_stTrackTransitions;
        }

        public List<AddClipContent> Videos()
        {
            List<AddClipContent> lstVideos = new List<AddClipContent>();
            // A new list of the non-placeholder clips, in track order.
            lstVideos.AddRange(this.m_stTrackVideos.Where(t => !t.PlaceholderMedia));

            return lstVideos;
        }

        public List<AddClipContent> VideosWithPlaceholderMedia()
        {
            List<AddClipContent> lstVideos = new List<AddClipContent>();
            lstVideos.AddRange(m_stTrackVideos);

            return lstVideos;
        }

        public int GetMaxTime()
        {
            if (m_stTrackVideos == null || m_stTrackVideos.Count == 0)
            {
                return 0;
            }
            else
            {
                // EndTime is inclusive, so this is the last occupied time, placeholder included.
                return m_stTrackVideos.Max(t => t.EndTime);
            }
        }

        public int GetMaxTimeWhitoutPlaceholder()
        {
            if (m_stTrackVideos == null || m_stTrackVideos.Count == 0)
            {
                return 0;
            }
            var items = this.m_stTrackVideos.Where(t => !t.PlaceholderMedia);
            // Also 0 when the only clip is the placeholder.
            if (items.Count() == 0)
            {
                return 0;
            }

            return items.Max(t => t.EndTime);
        }

        public int Count()
        {
            return m_stTrackVideos.Count;
        }

        public AddClipContent Find(Predicate<AddClipContent> match)
        {
            return m_stTrackVideos.Find(match);
        }

        /// <summary>
        /// Works out the clip's timeline span from In and Out rather than from its stored
        /// BeginTime. It sums the inclusive length Out - In + 1 of every earlier clip. Example: a
        /// first clip with In 0 and Out 99 covers 100 units, so a second clip with In 10 and Out 59
        /// gets (100, 149). Returns null when the clip is null or not in the track.
        /// </summary>
        public Tuple<int, int> GetInOutInTrack(AddClipContent clip)
        {
            if (clip == null)
            {
                return null;
            }

            int iIndex = m_stTrackVideos.IndexOf(clip);
            if (iIndex == -1)
            {
                return null;
            }

            int iTimelineIn = 0;
            for (int iClipIndex = 0; iClipIndex < iIndex; iClipIndex++)
            {
                iTimelineIn += int.Parse(m_stTrackVideos[iClipIndex].Out) - int.Parse(m_stTrackVideos[iClipIndex].In) + 1;
            }

            int iTimelineOut = iTimelineIn + (int.Parse(clip.Out) - int.Parse(clip.In));

            return Tuple.Create(iTimelineIn, iTimelineOut);
        }

        public AddClipContent FindByIndex(int in_iIndex)
        {
            // Returns null both for an index outside the list and for the placeholder.
            if (in_iIndex >= 0 && in_iIndex < m_stTrackVideos.Count)
            {
                AddClipContent stClipContent = m_stTrackVideos[in_iIndex];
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

        public bool HasElement(int in_iIndex)
        {
            // Checks only the upper bound and counts the placeholder.
            return in_iIndex < m_stTrackVideos.Count;
        }

        public void AddVideos(AddClipContent in_stClipContent)
        {
            // Goes before the placeholder, which stays last.
            m_stTrackVideos.Insert(this.Videos().Count, in_stClipContent);

            this.UpdateAllStartTime();
        }

        public void InsertVideos(int in_iIndex, AddClipContent in_stClipContent)
        {
            // The placeholder is taken out first so in_iIndex counts only real clips, then put
            // back at the end. An index beyond the shortened list makes List.Insert throw.
            AddClipContent stPlaceholderMedia = this.FindPlaceholderMedia();
            if (stPlaceholderMedia != null)
            {
                m_stTrackVideos.Remove(stPlaceholderMedia);
            }

            m_stTrackVideos.Insert(in_iIndex, in_stClipContent);

            if (stPlaceholderMedia != null)
            {
                m_stTrackVideos.Add(stPlaceholderMedia);
            }

            this.UpdateAllStartTime();
        }

        public List<AddClipContent> QueryVideoClipContentAfterIndex(int in_iStartIndex)
        {
            List<AddClipContent> lstClips = new List<AddClipContent>();
            // Includes the placeholder when it sits at or after the start index. A start index at
            // or past the end gives an empty list.
            for (int iIndex = in_iStartIndex; iIndex < m_stTrackVideos.Count; iIndex++)
            {

                lstClips.Add(m_stTrackVideos[iIndex]);
            }

            return lstClips;
        }
        public void Delete(AddClipContent in_stClipContent)
        {
            m_stTrackVideos.Remove(in_stClipContent);

            this.UpdateAllStartTime();
        }

        public void Delete(List<AddClipContent> in_lstClipContent)
        {
            // Removes every clip the argument contains, then retimes the rest so the gaps close.
            this.m_stTrackVideos.RemoveAll(t => in_lstClipContent.Contains(t));

            this.UpdateAllStartTime();
        }

        /// <summary>
        /// A time inside a clip's [BeginTime, EndTime] span, both ends inclusive, returns that clip;
        /// a time past the last clip returns null.
        /// </summary>
        public AddClipContent GetMediaItemByTime(int in_iTime)
        {
            AddClipContent stMediaItem = null;
            for (int iClipIndex = 0; iClipIndex < m_stTrackVideos.Count; iClipIndex++)
            {
                AddClipContent stVideo = m_stTrackVideos[iClipIndex];
                int iBeginTime = stVideo.BeginTime;
                int iEndTime = stVideo.EndTime;

                if (in_iTime >= iBeginTime && in_iTime <= iEndTime)
                {
                    stMediaItem = stVideo;
                    break;
                }

                // When the time falls outside this clip's span, the transition at the same
                // position as the clip is checked. The first clip and any position past the end of
                // the transitions list are skipped.
                if (iClipIndex == 0 || iClipIndex >= m_stTrackTransitions.Count) continue;
                int iTransitionDuration = int.Parse(m_stTrackTransitions[iClipIndex].In);

                if (in_iTime >= iBeginTime && in_iTime < iBeginTime + iTransitionDuration)
                {
                    // A match here returns the clip before this one, not this one.
                    stMediaItem = m_stTrackVideos[iClipIndex - 1];
                    break;
                }
            }

            return stMediaItem;
        }

        public void Move(int in_iSrcIndex, int in_iDesIndex)
        {
            // Both indexes count only non-placeholder clips, taken from Videos.
            List<AddClipContent> lstVideos = this.Videos();
            AddClipContent stClipContent = lstVideos[in_iSrcIndex];

            // A destination at or past the number of real clips is pulled back by one. Example:
            // with clips A, B, C and placeholder P, Move(0, 3) removes A and inserts it at 2,
            // giving B, C, A, P.
            if (in_iDesIndex >= lstVideos.Count)
            {
                in_iDesIndex = in_iDesIndex - 1;
            }

            // Move changes only the order. BeginTime, EndTime and Index keep their earlier values
            // until UpdateAllStartTime runs.
            m_stTrackVideos.Remove(stClipContent);
            m_stTrackVideos.Insert(in_iDesIndex, stClipContent);
        }

        public AddClipContent FindPlaceholderMedia()
        {
            // The first placeholder clip, or null when there is none.
            return m_stTrackVideos.Where(t => t.PlaceholderMedia).FirstOrDefault();
        }

        public void UpdateAllStartTime()
        {
            int iBeginTime = 0;
            for (int iIndex = 0; iIndex < m_stTrackVideos.Count; iIndex++)
            {
                AddClipContent stClipContent = m_stTrackVideos[iIndex];
                stClipContent.BeginTime = iBeginTime;
                // Each clip starts one unit after the previous clip's EndTime and covers Out - In
                // + 1 units, both ends inclusive. Example: In 0 and Out 99 give 0..99, and a next
                // clip with In 5 and Out 24 gets 100..119 and Index 1. The placeholder is timed
                // like any other clip.
                stClipContent.EndTime = iBeginTime + int.Parse(stClipContent.Out) - int.Parse(stClipContent.In);
                iBeginTime = iBeginTime + int.Parse(stClipContent.Out) - int.Parse(stClipContent.In) + 1;
                stClipContent.Index = iIndex;
            }
        }
    }
}
