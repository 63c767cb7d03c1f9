/*
 * Reads and builds transitions in the shared TrackTransitions list. A clip transition links clip A
 * to clip B by ID, and UpdateTransition keeps its Index_A and Index_B in step with a clip's
 * current Index. The two Create methods only build track-to-track transitions, mixing audio or
 * compositing video over a span from 0 to tranOut; the caller must add them to a list. Transitions
 * accepts a null list, while the other lookups use the list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public partial class TransitionContext
    {
        private TrackTransitions m_stTrackTransitions;

        public TransitionContext(){}

        public TransitionContext(TrackTransitions in_stTrackTransitions)
        {
            m_stTrackTransitions = in_stTrackTransitions;
        }

        public List<AddTransitionContent> Transitions()
        {
            // Returns a new list, empty when the context was built without transitions.
            List<AddTransitionContent> trackTransition = new List<AddTransitionContent>();
            if (m_stTrackTransitions != null)
            {
                trackTransition.AddRange(m_stTrackTransitions);
            }

            return trackTransition;
        }

        public List<AddTransitionContent> GetByMediaClip(AddClipContent in_stMediaClip)
        {
            List<AddTransitionContent> list = new List<AddTransitionContent>();
            // A clip matches on either side, so a clip between two transitions yields both.
            var transitions = m_stTrackTransitions.Where(item => item.ClipAID == in_stMediaClip.ID || item.ClipBID == in_stMediaClip.ID);
            list.AddRange(transitions);
            return list;
        }

        public AddTransitionContent FindByClipAID(string clipAID)
        {
            // The first transition whose A side is the given clip.
            return m_stTrackTransitions.Find(t => t.ClipAID == clipAID);
        }

        public AddTransitionContent FindByClipBID(string clipBID)
        {
            return m_stTrackTransitions.Find(t => t.ClipBID == clipBID);
        }

        /// <summary>
        /// The ID joins the two track IDs with an underscore, so the same pair always gives the
        /// same ID. Example: tracks "m" and "t" give "m_t".
        /// </summary>
        public AddTransitionContent CreateAudioTrackTransition(string mainTrackID, string trackID, int tranOut)
        {
            Dictionary<Object,Object> properties = new Dictionary<object, object>();
            properties.Add("start", "1");
            properties.Add("sum", "1");
            properties.Add("end", "1");
            return new AddTransitionContent()
            {
                ID = mainTrackID + "_" + trackID,
                In = "0",
                Out = string.Format("{0}", tranOut),
                Index_A = 0,
                Index_B = 0,
                TrackID_A = mainTrackID,
                TrackID_B = trackID,
                TrackType = TransitionCategory.Audio,
                Property = properties,
                Title = "mix",
            };
        }

        /// <summary>
        /// Uses the same ID scheme and 0..tranOut span as the audio version, but is titled
        /// composite, uses TransitionCategory.Video and has no Property map.
        /// </summary>
        public AddTransitionContent CreateTrackTransition(string mainTrackID, string trackID, int tranOut)
        {
            return new AddTransitionContent()
            {
                ID = mainTrackID + "_" + trackID,
                Title = "composite",
                In = "0",
                Out = tranOut.ToString(),
                TrackID_A = mainTrackID,
                TrackID_B = trackID,
                TrackType = TransitionCategory.Video,
                Index_A = 0,
                Index_B = 0
            };
        }

        /// <summary>
        /// Index_A is the earlier clip's position and Index_B the later one. Example: a clip with
        /// Index 3 sets 3 and 4 on the transition where it is A. If it is not an A side, the
        /// transition where it is B gets 2 and 3.
        /// </summary>
        public void UpdateTransition(AddClipContent in_stClipContent)
        {
            if (m_stTrackTransitions != null && m_stTrackTransitions.Count > 0)
            {
                var stItem = m_stTrackTransitions.Find(t => t.ClipAID == in_stClipContent.ID);
                if (stItem != null)
                {
                    stItem.Index_A = in_stClipContent.Index;
                    stItem.Index_B = in_stClipContent.Index + 1;
                    // Returning here leaves unchanged any transition where the same clip is the B
                    // side.
                    return;
                }

                stItem = m_stTrackTransitions.Find(t => t.ClipBID == in_stClipContent.ID);
                if (stItem != null)
                {
                    stItem.Index_A = in_stClipContent.Index - 1;
                    stItem.Index_B = in_stClipContent.Index;
                }
            }
        }
    }
}
