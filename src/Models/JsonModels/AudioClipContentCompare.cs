using System.Collections.Generic;

namespace MovieMaker.Models.JsonModels
{
    /// <summary>
    /// Orders audio clips by the start of their clip data.
    /// </summary>
    public class AudioClipContentCompare : IComparer<AudioClipContent>
    {
        public int Compare(AudioClipContent x, AudioClipContent y)
        {
            return x.ClipData.BeginTime.CompareTo(y.ClipData.BeginTime);
        }
    }
}
