/*
 * Timeline clip: In and Out kept as strings, list position, placeholder flag and source material.
 */
using MovieMaker.Models.Model;

namespace MovieMaker.Models.JsonModels
{
    public class AddClipContent : ContentBase
    {
        public string In { get; set; }
        public string Out { get; set; }
        public int Index { get; set; }
        public bool PlaceholderMedia { get; set; }
        public RawModel RawModel { get; set; }
    }
}
