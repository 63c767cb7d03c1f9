using System.Collections.Generic;

namespace MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack
{
    /// <summary>
    /// A project's timeline as the professional track keeps it.
    /// </summary>
    public class ProfessionalTrackModel
    {
        public TrackVideos TrackVideos { get; set; } = new TrackVideos();
        public List<TrackContent> Tracks { get; set; } = new List<TrackContent>();
        public List<TrackContent> AudioTracks { get; set; } = new List<TrackContent>();
    }
}
