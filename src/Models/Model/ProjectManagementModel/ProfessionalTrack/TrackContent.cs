/*
 * A track in the professional model: id, level, main and audio flags, and the tagged segments on
 * it. Level and IsAudio are set after construction.
 */
using System.Collections.Generic;
using MovieMaker.Models.Model.EnumType;

namespace MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack
{
    public class TrackContent
    {
        public TrackContent(TrackType trackType, string id, bool isMain)
        {
            ID = id;
            IsMain = isMain;
        }

        public string ID { get; set; }
        public int Level { get; set; }
        public bool IsMain { get; set; }
        public bool IsAudio { get; set; }
        public List<Segment> Segments { get; set; } = new List<Segment>();
    }
}
