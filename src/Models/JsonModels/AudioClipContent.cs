/*
 * Wraps one audio clip; its ClipData carries the id, span and index.
 */
namespace MovieMaker.Models.JsonModels
{
    public class AudioClipContent
    {
        public AddClipContent ClipData { get; set; }
    }
}
