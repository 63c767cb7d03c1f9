/*
 * Builds one context per kind of project data over a single OperationLog and passes each context
 * the log's own collections. Because the contexts share these lists, edits made through one appear
 * in the others. TrackContext, TextContext and AnimationContext share Tracks, and MediaContext and
 * TransitionContext share _transitions.
 */
using MovieMaker.DataBase.SimpleTrack.DbContext;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;

namespace MovieMaker.DataBase.SimpleTrack
{
    public class DbHelper : IDisposable
    {
         private OperationLog m_stDbFile;

        public TrackContext TrackContext { get; private set; }

        public MediaContext MediaContext { get; private set; }

        public TransitionContext TransitionContext { get; private set; }
        public TextContext TextContext { get; private set; }
        public AnimationContext AnimationContext { get; private set; }
        public EffectContext EffectContext { get; private set; }
        public   AudioContext AudioContext { get; private set; }
        public DbHelper()
        {
            Init();
        }

        public DbHelper(OperationLog in_stDbFile)
        {
            m_stDbFile = in_stDbFile;
            Init();
        }

        private void Init()
        {
            // Without a log, only TrackContext and TransitionContext are created, both with no
            // data behind them; the other context properties stay null.
            if (m_stDbFile != null)
            {
                TrackContext = new TrackContext(m_stDbFile.Tracks);
                MediaContext = new MediaContext(m_stDbFile._videos, m_stDbFile._transitions);
                TransitionContext = new TransitionContext(m_stDbFile._transitions);
                TextContext = new TextContext(m_stDbFile.Tracks);
                AnimationContext = new AnimationContext(m_stDbFile.Tracks);
                EffectContext = new EffectContext(m_stDbFile._filters);
                AudioContext= new AudioContext(m_stDbFile._Audios);
            }
            else
            {
                TrackContext = new TrackContext();
                TransitionContext = new TransitionContext();
            }


          
        }

        public void Dispose()
        {

        }
    }
}
