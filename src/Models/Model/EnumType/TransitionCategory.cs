/*
 * Whether a track-level transition works on video or on audio.
 */
namespace MovieMaker.Models.Model.EnumType
{
    public enum TransitionCategory
    {
        Video,
        Audio
    }
}
