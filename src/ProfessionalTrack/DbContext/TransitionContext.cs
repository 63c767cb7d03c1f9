/*
 * A SegmentsBase fixed to Transition, a type SortData leaves unsorted, so its segments stay in
 * insertion order.
 */
using MovieMaker.Models;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;
using System.Collections.Generic;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class TransitionContext : SegmentsBase
    {
        public TransitionContext(List<TrackContent> tracks) : base(tracks, MaterialType.Transition)
        {
        }
    }
}
