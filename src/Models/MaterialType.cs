namespace MovieMaker.Models
{
    /// <summary>
    /// The kind of material a clip or segment holds.
    /// </summary>
    public enum MaterialType
    {
        Video,
        Audio,
        Image,
        Photo,
        Text,
        Animation,
        Effect,
        Filter,
        Motion,
        Transition
    }
}
