/*
 * Keeps the project's audio clips in one list, sorted by AudioClipContentCompare and numbered.
 * Every change through Add, Insert or Delete re-sorts the list. It then rewrites each clip's
 * ClipData.Index to match the clip's position, so after any of these calls Index follows the list
 * order.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.DbContext
{
    public class AudioContext
    {
        private List<AudioClipContent> m_lstAudio;

        public AudioContext(List<AudioClipContent> in_lstAudio)
        {
            m_lstAudio = in_lstAudio;
        }
        public int GetMaxTime()
        {
            // A null or empty list reports 0 as the latest end time.
            if (m_lstAudio != null && m_lstAudio.Count() > 0)
            {
                return m_lstAudio.Max(t => t.ClipData.EndTime);
            }
            return 0;
        }
        public List<AudioClipContent> Audios()
        {
            List<AudioClipContent> result = new List<AudioClipContent>();
            // Returns a new list, so callers cannot reorder the stored one, though the clips
            // inside are the same objects.
            result.AddRange(m_lstAudio);

            return result;
        }

        public void Add(AudioClipContent in_stAudioClipContent)
        {
            m_lstAudio.Add(in_stAudioClipContent);
            UpdateAudioSort();
        }

        public void Insert(int in_iIndex, AudioClipContent in_stAudioClipContent)
        {
            // The sort that follows decides the clip's final position, so in_iIndex only sets
            // where the clip lands before sorting.
            m_lstAudio.Insert(in_iIndex, in_stAudioClipContent);
            UpdateAudioSort();
        }

        public void Delete(AudioClipContent in_stAudioClipContent)
        {
            m_lstAudio.Remove(in_stAudioClipContent);
            UpdateAudioSort();
        }

        public void UpdateAudioSort()
        {
            if (m_lstAudio != null && m_lstAudio.Count > 0)
            {
                m_lstAudio.Sort(new AudioClipContentCompare());

                int iIndex = 0;
                foreach (AudioClipContent item in m_lstAudio)
                {
                    item.ClipData.Index = iIndex;
                    iIndex++;
                }
            }
        }
    }
}
