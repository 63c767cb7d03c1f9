/*
 * Builds one context per kind of track content over a single ProfessionalTrackModel, so all of
 * them read and change the same lists. The segment contexts, TrackContext and TransitionContext
 * share model.Tracks, the two audio contexts share model.AudioTracks, and MainTrackContext gets
 * model.TrackVideos. GetTrackMaxTime scans both track lists for the latest segment end; it does
 * not read the main track, whose length MainTrackContext.GetMaxTime gives.
 */
using System;
using System.Linq;
using MovieMaker.DataBase.ProfessionalTrack.DbContext;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack
{
    public class DbHelper : IDisposable
    {
        private ProfessionalTrackModel _model;

        public MainTrackContext MainTrackContext { get; private set; }
        public AnimationContext AnimationContext { get; private set; }
        public FilterContext FilterContext { get; private set; }
        public EffectContext EffectContext { get; private set; }
        public MotionContext MotionContext { get; private set; }
        public MediaContext MediaContext { get; private set; }
        public TextContext TextContext { get; private set; }
        public TrackContext TrackContext { get; private set; }
        public AudioTrackContext AudioTrackContext { get; private set; }
        public TransitionContext TransitionContext { get; private set; }
        /// <summary>
        /// Unlike the other contexts, this property has a public setter, so callers can replace it
        /// after construction.
        /// </summary>
        public AudioContext AudioContext { get; set; }

        public DbHelper(ProfessionalTrackModel model)
        {
            _model = model;
            MainTrackContext = new MainTrackContext(_model.TrackVideos);
            AnimationContext = new AnimationContext(_model.Tracks);
            FilterContext = new FilterContext(_model.Tracks);
            EffectContext = new EffectContext(_model.Tracks);
            MotionContext = new MotionContext(_model.Tracks);
            MediaContext = new MediaContext(_model.Tracks);
            TextContext = new TextContext(_model.Tracks);
            TrackContext = new TrackContext(_model.Tracks);
            TransitionContext = new TransitionContext(_model.Tracks);
            AudioContext = new AudioContext(_model.AudioTracks);
            AudioTrackContext = new AudioTrackContext(_model.AudioTracks);
        }

        public int GetTrackMaxTime()
        {
            int time = 0;
            foreach (var trackContent in _model.Tracks)
            {
                // Empty tracks are skipped because Max would throw on an empty sequence.
                if (trackContent.Segments.Count>0)
                {
                    int tempTime = trackContent.Segments.Max(t => t.EndTime);
                    if (tempTime > time)
                    {
                        time = tempTime;
                    }
                }
            }
            // Audio tracks count toward the same maximum, so the result is the latest EndTime
            // across both lists, or 0 when every track is empty.
            foreach (var trackContent in _model.AudioTracks)
            {
                if (trackContent.Segments.Count>0)
                {
                    int tempTime = trackContent.Segments.Max(t => t.EndTime);
                    if (tempTime > time)
                    {
                        time = tempTime;
                    }
                }
            }

            return time;
        }
        public void Dispose()
        {
        }
    }
}
