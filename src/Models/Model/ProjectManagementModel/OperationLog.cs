using System.Collections.Generic;
using MovieMaker.Models.JsonModels;

namespace MovieMaker.Models.Model.ProjectManagementModel
{
    /// <summary>
    /// A project's timeline as the first version and SimpleTrack keep it.
    /// </summary>
    public class OperationLog
    {
        public VideoTracks Tracks { get; set; } = new VideoTracks();
        public TrackVideos _videos { get; set; } = new TrackVideos();
        public TrackTransitions _transitions { get; set; } = new TrackTransitions();
        public TrackFilters _filters { get; set; } = new TrackFilters();
        public List<AudioClipContent> _Audios { get; set; } = new List<AudioClipContent>();
    }
}
