/*
 * The kinds of track: video, audio or video effect.
 */
namespace MovieMaker.Models.Model.EnumType
{
    public enum TrackType
    {
        Video,
        Audio,
        VideoEffectTrack
    }
}
