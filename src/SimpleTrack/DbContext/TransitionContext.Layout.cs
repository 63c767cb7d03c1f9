/*
 * Keeps the transition list in order and lays it out end to end. Every add or delete, single or
 * from a list, ends in UpdateAllStartTime. That rewrites each transition's begin, end and index
 * from its position and length, so times a caller sets do not survive.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public partial class TransitionContext
    {
        public void Add(AddTransitionContent in_stTransitionContent)
        {
            m_stTrackTransitions.Add(in_stTransitionContent);

            this.UpdateAllStartTime();
        }

        public void Add(List<AddTransitionContent> in_lstTransitionContent)
        {
            foreach (var stTransitionContent in in_lstTransitionContent)
                Add(stTransitionContent);
        }

        /// <summary>
        /// Remove drops the first entry equal by reference; an absent entry changes nothing, yet
        /// the layout is still recomputed.
        /// </summary>
        public void Delete(AddTransitionContent in_stTransitionContent)
        {
            m_stTrackTransitions.Remove(in_stTransitionContent);
            this.UpdateAllStartTime();
        }

        public void Delete(List<AddTransitionContent> in_lstTransitionContent)
        {
            foreach (var stTransitionContent in in_lstTransitionContent)
                Delete(stTransitionContent);
        }

        /// <summary>
        /// Returns the first transition with that id, or null if none matches.
        /// </summary>
        public AddTransitionContent FindByID(string in_strID)
        {
            return this.m_stTrackTransitions.Where(t => t.ID == in_strID).FirstOrDefault();
        }

        public void UpdateAllStartTime()
        {
            int iBeginTime = 0;

            for (int iIndex = 0; iIndex < this.m_stTrackTransitions.Count; iIndex++)
            {
                AddTransitionContent stTransition = m_stTrackTransitions[iIndex];

                stTransition.BeginTime = iBeginTime;
                // In is parsed on every pass; a null or non-numeric In makes int.Parse throw.
                stTransition.EndTime = iBeginTime + int.Parse(stTransition.In);
                // The next transition starts one frame after this one's end: In "5" then "3" gives
                // 0-5 and 6-9.
                iBeginTime = iBeginTime + int.Parse(stTransition.In) + 1;
                stTransition.Index = iIndex;
            }
        }
    }
}
