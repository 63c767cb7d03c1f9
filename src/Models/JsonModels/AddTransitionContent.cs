/*
 * A transition between two clips named by ClipAID and ClipBID, with each side's list position and
 * track. In holds its length as a string. Title, TrackType and Property describe the track-level
 * transitions the contexts create.
 */
using System.Collections.Generic;
using MovieMaker.Models.Model.EnumType;

namespace MovieMaker.Models.JsonModels
{
    public class AddTransitionContent : ContentBase
    {
        public string ClipAID { get; set; }
        public string ClipBID { get; set; }
        public string In { get; set; }
        public string Out { get; set; }
        public int Index { get; set; }
        public int Index_A { get; set; }
        public int Index_B { get; set; }
        public string TrackID_A { get; set; }
        public string TrackID_B { get; set; }
        public TransitionCategory TrackType { get; set; }
        public Dictionary<object, object> Property { get; set; }
        public string Title { get; set; }
    }
}
