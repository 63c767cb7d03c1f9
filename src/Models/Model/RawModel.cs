namespace MovieMaker.Models.Model
{
    /// <summary>
    /// The source material behind a clip.
    /// </summary>
    public class RawModel
    {
        public MaterialType _Type { get; set; }
    }
}
