namespace MovieMaker.Models.JsonModels
{
    /// <summary>
    /// What every piece of timeline content has: its id, its track and its span in frames.
    /// </summary>
    public class ContentBase
    {
        public string ID { get; set; }
        public string TrackID { get; set; }
        public int BeginTime { get; set; }
        public int EndTime { get; set; }
    }
}
