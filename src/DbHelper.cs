/*
 * Bundles one context for each part of a project's operation log, each handed the matching
 * collection from that log. MediaContext and TransitionContext both receive the transitions list.
 * TextContext and AnimationContext both receive Tracks.
 */
using System;


using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model;
using MovieMaker.Models.Model.ProjectManagementModel;

namespace MovieMaker.DataBase
{
    using DbContext;
    public class DbHelper : IDisposable
    {
        public TrackContext TrackContext { get; private set; }
        public MediaContext MediaContext { get; private set; }
        public TransitionContext TransitionContext { get; private set; }
        public TextContext TextContext { get; private set; }
        public AnimationContext AnimationContext { get; private set; }
        public EffectContext EffectContext { get; private set; }
        public AudioContext AudioContext { get; private set; }
        private OperationLog m_stDbFile;

        public DbHelper()
        {
            Init();
        }


        public DbHelper(OperationLog in_stDbFile)
        {
            m_stDbFile = in_stDbFile;
            Init();
        }

        void Init()
        {
            // Without a log, only the track and transition contexts are created, through their
            // parameterless constructors. The media, text, animation, effect and audio properties
            // stay null.
            if (m_stDbFile != null)
            {
                TrackContext = new TrackContext(m_stDbFile.Tracks);
                MediaContext = new MediaContext(m_stDbFile._videos, m_stDbFile._transitions);
                TransitionContext = new TransitionContext(m_stDbFile._transitions);
                TextContext = new TextContext(m_stDbFile.Tracks);
                AnimationContext = new AnimationContext(m_stDbFile.Tracks);
                EffectContext = new EffectContext(m_stDbFile._filters);
                AudioContext = new AudioContext(m_stDbFile._Audios);

                return;
            }
            TrackContext = new TrackContext();
            TransitionContext = new TransitionContext();
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}
