/*
 * Keeps the project's audio clips in a list shared by reference. After every insertion or removal
 * it re-sorts the list and renumbers each clip's ClipData.Index from zero, so the stored index
 * matches the clip's position. The order comes from AudioClipContentCompare, so a position passed
 * to Insert holds only until that sort runs. GetMaxTime reports the latest ClipData.EndTime, or 0
 * when the list is null or empty.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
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
            if (m_lstAudio != null && m_lstAudio.Count() != 0)
            {
                return m_lstAudio.Max(t => t.ClipData.EndTime);
            }

            return 0;
        }
        public List<AudioClipContent> Audios()
        {
            // Returns a new list holding the same clip objects: reordering it leaves the stored
            // order alone, but editing a clip changes the stored clip.
            List<AudioClipContent> lstAudios = new List<AudioClipContent>();
            lstAudios.AddRange(m_lstAudio);

            return lstAudios;
        }

        public void Add(AudioClipContent in_stAudioClipContent)
        {
            m_lstAudio.Add(in_stAudioClipContent);

            this.UpdateAudioSort();
        }

        public void Insert(int in_iIndex, AudioClipContent in_stAudioClipContent)
        {
            m_lstAudio.Insert(in_iIndex, in_stAudioClipContent);
            this.UpdateAudioSort();
        }

        public void Delete(AudioClipContent in_stAudioClipContent)
        {
            m_lstAudio.Remove(in_stAudioClipContent);
            this.UpdateAudioSort();
        }

        /// <summary>
        /// Example: three clips get ClipData.Index 0, 1 and 2 in sorted order. A null or empty list
        /// is left alone.
        /// </summary>
        public void UpdateAudioSort()
        {
            if (m_lstAudio != null && m_lstAudio.Count > 0)
            {
                m_lstAudio.Sort(new AudioClipContentCompare());
                int iIndex = 0;
                foreach (AudioClipContent stAudioClipContent in m_lstAudio)
                {
                    stAudioClipContent.ClipData.Index = iIndex;

                    iIndex++;
                }
            }
        }
    }
}
