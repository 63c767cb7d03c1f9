/*
 * A track in the OperationLog: its id, level, main flag and the clips placed on it. Level is set
 * after construction and starts at 0.
 */
using System.Collections.Generic;
using MovieMaker.Models.Model.EnumType;

namespace MovieMaker.Models.JsonModels
{
    public class AddTrackContent
    {
        public AddTrackContent(TrackType trackType, string id, bool isMain)
        {
            ID = id;
            IsMain = isMain;
        }

        public string ID { get; set; }
        public int Level { get; set; }
        public bool IsMain { get; set; }
        public List<AddClipContent> Segments { get; set; } = new List<AddClipContent>();
    }
}
