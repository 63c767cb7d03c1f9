/*
 * Wraps a TrackTransitions collection and keeps each transition's clip indexes in step with its
 * clips. It looks up transitions by the clip on side A or side B, and builds track-level "mix"
 * (audio) and "composite" (video) transitions. Those Create methods only return a new object, so
 * the caller must pass it to Add to store it. UpdateTransition is meant to run after a clip's
 * Index changes.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.DbContext
{
    public class TransitionContext
    {
        private TrackTransitions m_stTrackTransitions;

        public TransitionContext() { }
        public TransitionContext(TrackTransitions in_stTrackTransitions) 
        {
            m_stTrackTransitions = in_stTrackTransitions;
        }
        /// <summary>
        /// 获取所有转场
        /// </summary>
        /// <returns></returns>
        public List<AddTransitionContent> Transitions() 
        {
            // A copy is returned, so callers can change the list without touching the stored
            // collection. A null collection gives an empty list.
            List<AddTransitionContent> lstTransitions = new List<AddTransitionContent>();

            if (m_stTrackTransitions != null) 
            {
                lstTransitions.AddRange(m_stTrackTransitions);
            }
            return lstTransitions;
        }

        public List<AddTransitionContent> GetByMediaClip(AddClipContent in_stMediaClip) 
        {
            List<AddTransitionContent> lstTransitions = new List<AddTransitionContent>();
            // A clip matches when it is either side of a transition, so the result can hold the
            // transition that precedes it and the one that follows it.
            var collections = m_stTrackTransitions.Where(item => item.ClipAID == in_stMediaClip.ID || item.ClipBID == in_stMediaClip.ID);
            lstTransitions.AddRange(collections);
            return lstTransitions;
        }       

        public AddTransitionContent FindByClipAID(string clipAID) 
        {
            // Only the first transition with this clip on side A is returned.
            return m_stTrackTransitions.Find(t => t.ClipAID == clipAID);
        }

        public AddTransitionContent FindByClipBID(string clipBID) 
        {
            return m_stTrackTransitions.Find(t=>t.ClipBID == clipBID);    
        }

        public void Add(AddTransitionContent in_stTransitionContent) 
        {
            m_stTrackTransitions.Add(in_stTransitionContent);
        }

        public void Add(List<AddTransitionContent> in_lstTransitionContent) 
        {
            m_stTrackTransitions.AddRange(in_lstTransitionContent);
        }

        public void Delete(AddTransitionContent in_stTransitionContent) 
        {
            m_stTrackTransitions.Remove(in_stTransitionContent);
        }

        public AddTransitionContent CreateAudioTrackTransition(string mainTrackID, string trackID, int tranOut) 
        {
            // Every audio mix gets the same three entries, each set to the string "1".
            Dictionary<object, object> stProperty = new Dictionary<object, object>();
            stProperty.Add("start", "1");
            stProperty.Add("sum", "1");
            stProperty.Add("end", "1");

            AddTransitionContent para = new AddTransitionContent();
            // The ID is the two track IDs joined by an underscore: "main" and "t2" give "main_t2".
            // Building the same pair twice gives the same ID.
            para.ID = mainTrackID + "_" + trackID;
            
            para.In = "0";
            // In is always "0" and Out is tranOut as text, so 250 gives "250".
            para.Out = string.Format("{0}",tranOut);
            para.Index_A = 0;
            para.Index_B = 0;
            para.TrackID_A = mainTrackID;
            para.TrackID_B = trackID;
            para.TrackType = TransitionCategory.Audio;
            para.Property = stProperty;
            para.Title = "mix";

            return para;

        }

        public AddTransitionContent CreateTrackTransition(string mainTrackID, string trackID, int tranOut)
        {
            AddTransitionContent para = new AddTransitionContent();
            // Uses the same ID scheme as the audio version, so an audio and a video transition for
            // the same track pair get equal IDs.
            para.ID = mainTrackID + "_" + trackID;
            para.Title = "composite";
            para.In = "0";
            para.Out = tranOut.ToString();
            para.TrackID_A = mainTrackID;
            para.TrackID_B = trackID;
            para.TrackType = TransitionCategory.Video;
            para.Index_A = 0;
            para.Index_B = 0;

            return para;
        }

        public void UpdateTransition(AddClipContent in_stClipContent) 
        {
            if (m_stTrackTransitions != null && m_stTrackTransitions.Count > 0) 
            {
                // Side A takes priority. When the clip is A, the indexes become Index and Index+1,
                // so a clip at 3 gives 3 and 4. The return then skips any transition where the
                // clip is B.
                AddTransitionContent aTrans = m_stTrackTransitions.Find(t => t.ClipAID == in_stClipContent.ID);
                if (aTrans != null) 
                {
                    aTrans.Index_A = in_stClipContent.Index;
                    aTrans.Index_B = in_stClipContent.Index + 1;
                    return;
                }
                AddTransitionContent bTrans = m_stTrackTransitions.Find(item => item.ClipBID == in_stClipContent.ID);
                if (bTrans != null) 
                {
                    // When the clip is B, it is the second clip, so Index 3 gives 2 and 3.
                    bTrans.Index_A = in_stClipContent.Index - 1 ;
                    bTrans.Index_B = in_stClipContent.Index;
                }
            }
        }
    }
}
