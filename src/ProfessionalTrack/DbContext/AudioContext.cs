/*
 * Passes a track list and the Audio material type to SegmentsBase; DbHelper builds it from the
 * model's AudioTracks list, not Tracks.
 */
using System.Collections.Generic;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class AudioContext : SegmentsBase
    {
        public AudioContext(List<TrackContent> tracks) : base(tracks,MaterialType.Audio)
        {
        }

    }
}
