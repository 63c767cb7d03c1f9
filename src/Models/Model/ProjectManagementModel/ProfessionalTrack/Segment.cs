using MovieMaker.Models.JsonModels;

namespace MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack
{
    /// <summary>
    /// One piece of content on a track, tagged with its kind; its id, track and span are the
    /// content's own.
    /// </summary>
    public class Segment
    {
        public ContentBase Content { get; set; }
        public MaterialType Type { get; set; }
        public string ID { get => Content.ID; }
        public string TrackID { get => Content.TrackID; }
        public int BeginTime { get => Content.BeginTime; }
        public int EndTime { get => Content.EndTime; }
    }
}
