/*
 * Passes the shared track list and the Effect material type to SegmentsBase, adding no members of
 * its own.
 */
using System.Collections.Generic;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class EffectContext : SegmentsBase
    {
        public EffectContext(List<TrackContent> tracks) : base(tracks, MaterialType.Effect)
        {
        }
    }
}
