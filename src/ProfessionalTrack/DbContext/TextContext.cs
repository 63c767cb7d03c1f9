/*
 * A SegmentsBase fixed to the Text material type, so its segments are sorted by BeginTime and its
 * clip contents renumbered.
 */
using MovieMaker.Models;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;
using System.Collections.Generic;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class TextContext : SegmentsBase
    {
        public TextContext(List<TrackContent> tracks) : base(tracks, MaterialType.Text)
        {
        }
    }
}
