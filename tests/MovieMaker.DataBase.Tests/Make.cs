/*
 * Builders the test classes import statically to make clips, transitions and audio entries with
 * short defaults.
 */
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model;

namespace MovieMaker.DataBase.Tests
{
    static class Make
    {
        /// <summary>
        /// Defaults give a ten-frame clip (In 0, Out 9) on no track; RawModel is always set, as the
        /// text and animation contexts pick segments by its type.
        /// </summary>
        public static AddClipContent Clip(string id, string @in = "0", string @out = "9", MaterialType type = MaterialType.Video, string track = null, int begin = 0, int end = 0)
        {
            return new AddClipContent { ID = id, In = @in, Out = @out, TrackID = track, BeginTime = begin, EndTime = end, RawModel = new RawModel { _Type = type } };
        }

        /// <summary>
        /// Transitions default to In "2".
        /// </summary>
        public static AddTransitionContent Transition(string id, string clipA, string clipB, string @in = "2")
        {
            return new AddTransitionContent { ID = id, ClipAID = clipA, ClipBID = clipB, In = @in };
        }

        /// <summary>
        /// Wraps a clip spanning begin to end as an audio entry.
        /// </summary>
        public static AudioClipContent Audio(string id, int begin, int end)
        {
            return new AudioClipContent { ClipData = Clip(id, begin: begin, end: end) };
        }
    }
}
