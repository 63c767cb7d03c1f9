using System.Collections.Generic;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    /// <summary>
    /// Segment context limited to MaterialType.Motion over the model's tracks.
    /// </summary>
    public class MotionContext : SegmentsBase
    {
        public MotionContext(List<TrackContent> tracks) : base(tracks, MaterialType.Motion)
        {
        }
    }
}
