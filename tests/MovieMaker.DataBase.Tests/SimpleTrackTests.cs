/*
 * Checks SimpleTrack.DbHelper over an OperationLog, with a fresh log per test. Main-track clips
 * are laid end to end from In and Out, with the placeholder kept last. Transitions are laid out
 * from their In lengths on every add and delete. Tracks, text, animations, filters and sorted
 * audio round out the cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;
using Xunit;
using static MovieMaker.DataBase.Tests.Make;

namespace MovieMaker.DataBase.Tests
{
    public class SimpleTrackTests
    {
        private readonly OperationLog log = new OperationLog();
        private readonly SimpleTrack.DbHelper db;

        public SimpleTrackTests()
        {
            db = new SimpleTrack.DbHelper(log);
        }

        [Fact]
        public void S1_MainTrack()
        {
            var media = db.MediaContext;
            // Lengths: a and ph ten frames, b ten (In 5 to Out 14), c five (0 to 4).
            AddClipContent a = Clip("a"), b = Clip("b", "5", "14"), c = Clip("c", "0", "4"), ph = Clip("ph");
            ph.PlaceholderMedia = true;
            media.AddVideos(a);
            media.AddVideos(ph);
            // Inserting at 1 and 2 places b and c after a and before the placeholder.
            media.InsertVideos(1, b);
            media.InsertVideos(2, c);

            Assert.Equal(new[] { "a", "b", "c", "ph" }, media.VideosWithPlaceholderMedia().Select(v => v.ID));
            Assert.Equal(new[] { "a", "b", "c" }, media.Videos().Select(v => v.ID));
            Assert.Equal(4, media.Count());
            Assert.Same(ph, media.FindPlaceholderMedia());
            Assert.Same(b, media.FindByID("b"));
            Assert.Same(c, media.Find(t => t.Out == "4"));
            // Position 3 holds the placeholder: FindByIndex(3) does not return it, while
            // HasElement(3) is true.
            Assert.Same(b, media.FindByIndex(1));
            Assert.Null(media.FindByIndex(3));
            Assert.True(media.HasElement(3));
            Assert.False(media.HasElement(4));
            // The clip at the given index is included: c and ph.
            Assert.Equal(new[] { "c", "ph" }, media.QueryVideoClipContentAfterIndex(2).Select(v => v.ID));
            // Layout: a 0-9, b 10-19, c 20-24, ph 25-34; without the placeholder the end is 24.
            Assert.Equal(34, media.GetMaxTime());
            Assert.Equal(24, media.GetMaxTimeWhitoutPlaceholder());
            Assert.Equal(Tuple.Create(20, 24), media.GetInOutInTrack(c));

            // Moving a from 0 to 3 gives b, c, a, ph; relaid out, b is 0-9, c 10-14 and a 15-24 as
            // index 2.
            media.Move(0, 3);
            media.UpdateAllStartTime();
            Assert.Equal(new[] { "b", "c", "a", "ph" }, log._videos.Select(v => v.ID));
            Assert.Equal((15, 24, 2), (a.BeginTime, a.EndTime, a.Index));

            media.Delete(c);
            media.Delete(new List<AddClipContent> { b, ph });
            // After the deletes, a alone is back at 0-9, index 0.
            Assert.Equal((0, 9, 0), (a.BeginTime, a.EndTime, a.Index));
            // ph is added before c, yet c still lands ahead of it.
            media.AddVideos(ph);
            media.AddVideos(c);
            Assert.Equal(new[] { "a", "c", "ph" }, log._videos.Select(v => v.ID));
        }

        [Fact]
        public void S1_ClipsAreLaidEndToEndFromInAndOut()
        {
            // b's In 5 and Out 14 make ten frames, so it follows a at 10-19.
            AddClipContent a = Clip("a", "0", "9"), b = Clip("b", "5", "14");
            db.MediaContext.AddVideos(a);
            db.MediaContext.AddVideos(b);

            Assert.Equal((0, 9, 0), (a.BeginTime, a.EndTime, a.Index));
            Assert.Equal((10, 19, 1), (b.BeginTime, b.EndTime, b.Index));
            Assert.Equal(Tuple.Create(10, 19), db.MediaContext.GetInOutInTrack(b));
            // A clip not on the track gives null.
            Assert.Null(db.MediaContext.GetInOutInTrack(Clip("x")));
        }

        [Fact]
        public void S2_MediaItemByTime_LastFrameAndLaterClips_WithAndWithoutTransitions()
        {
            AddClipContent a = Clip("a"), b = Clip("b"), c = Clip("c");
            db.MediaContext.AddVideos(a);
            db.MediaContext.AddVideos(b);
            db.MediaContext.AddVideos(c);

            // Each clip owns both ends: 0 and 9 are a, 10 and 19 b, 25 and 29 c; 30 is past the
            // end.
            void AssertTimes()
            {
                Assert.Same(a, db.MediaContext.GetMediaItemByTime(0));
                Assert.Same(a, db.MediaContext.GetMediaItemByTime(9));
                Assert.Same(b, db.MediaContext.GetMediaItemByTime(10));
                Assert.Same(b, db.MediaContext.GetMediaItemByTime(19));
                Assert.Same(c, db.MediaContext.GetMediaItemByTime(25));
                Assert.Same(c, db.MediaContext.GetMediaItemByTime(29));
                Assert.Null(db.MediaContext.GetMediaItemByTime(30));
            }

            AssertTimes();
            // t1 is laid out at 0-15 and t2 at 16-18, over the clip times, yet the lookups must
            // not change.
            db.TransitionContext.Add(Transition("t1", "a", "b", "15"));
            db.TransitionContext.Add(Transition("t2", "b", "c"));
            AssertTimes();
        }

        [Fact]
        public void S3_Tracks()
        {
            var tracks = db.TrackContext;
            // Levels 2, 1 and 3 are added in that order.
            var t1 = tracks.Add(TrackType.Video, "t1", 2);
            var t2 = tracks.Add(tracks.AddTrackContent(TrackType.Video, "t2", 1));
            var t3 = tracks.Add(TrackType.Video, "t3", 3);
            t1.Segments.Add(Clip("s"));

            Assert.Same(log.Tracks, tracks.VideoTracks);
            // VideoTracks is the log's own list, in insertion order rather than by level.
            Assert.Equal(new[] { "t1", "t2", "t3" }, tracks.VideoTracks.Select(t => t.ID));
            Assert.Same(t2, tracks.GetTrackById("t2"));
            Assert.Same(t2, tracks.GetTrackByLvel(1));
            Assert.Null(tracks.GetTrackById("none"));

            // Deleting t1 empties its segments; the list form deletes the rest one by one, after
            // which level 1 finds nothing.
            tracks.Delete(t1);
            Assert.Empty(t1.Segments);
            tracks.Delete(new List<AddTrackContent> { t2, t3 });
            Assert.Empty(log.Tracks);
            Assert.Null(tracks.GetTrackByLvel(1));
        }

        [Fact]
        public void S4_Transitions()
        {
            // A helper made without a log has no transitions.
            Assert.Empty(new SimpleTrack.DbHelper().TransitionContext.Transitions());
            var transitions = db.TransitionContext;
            // Lengths 5, 3 and the default 2.
            AddTransitionContent t1 = Transition("t1", "a", "b", "5"), t2 = Transition("t2", "b", "c", "3"), t3 = Transition("t3", "c", "d");
            transitions.Add(t1);
            transitions.Add(new List<AddTransitionContent> { t2, t3 });

            Assert.Equal(new[] { t1, t2, t3 }, transitions.Transitions());
            // b is side B of t1 and side A of t2.
            Assert.Equal(new[] { t1, t2 }, transitions.GetByMediaClip(Clip("b")));
            Assert.Same(t2, transitions.FindByClipAID("b"));
            Assert.Same(t2, transitions.FindByClipBID("c"));
            Assert.Same(t3, transitions.FindByID("t3"));

            transitions.Delete(t1);
            transitions.Delete(new List<AddTransitionContent> { t3 });
            // Deletes by object and by list leave only t2 in the log.
            Assert.Equal(new[] { t2 }, log._transitions);

            // The id joins track and target with an underscore; the video form is a composite from
            // 0 to the given length.
            var video = transitions.CreateTrackTransition("main", "t2", 250);
            Assert.Equal(("main_t2", "composite", "0", "250", TransitionCategory.Video), (video.ID, video.Title, video.In, video.Out, video.TrackType));
            // The audio form is a mix whose sum property is "1", with side A on the track and side
            // B on the target.
            var audio = transitions.CreateAudioTrackTransition("main", "a1", 250);
            Assert.Equal(("main_a1", "mix", "250", TransitionCategory.Audio, "1"), (audio.ID, audio.Title, audio.Out, audio.TrackType, audio.Property["sum"]));
            Assert.Equal(("main", "a1"), (audio.TrackID_A, audio.TrackID_B));
        }

        [Fact]
        public void S4_TransitionsAreLaidEndToEndOnAddAndDelete()
        {
            AddTransitionContent t1 = Transition("t1", "a", "b", "5"), t2 = Transition("t2", "b", "c", "3");
            db.TransitionContext.Add(new List<AddTransitionContent> { t1, t2 });
            // t1 runs 0 to 0+5; t2 starts one frame later at 6 and ends at 6+3.
            Assert.Equal((0, 5, 0), (t1.BeginTime, t1.EndTime, t1.Index));
            Assert.Equal((6, 9, 1), (t2.BeginTime, t2.EndTime, t2.Index));

            // Deleting t1 relays out t2 from 0: 0-3 as index 0.
            db.TransitionContext.Delete(t1);
            Assert.Equal((0, 3, 0), (t2.BeginTime, t2.EndTime, t2.Index));
        }

        [Fact]
        public void S4_UpdateTransitionOnSideAThenSideB()
        {
            AddTransitionContent ab = Transition("ab", "a", "b"), bc = Transition("bc", "b", "c");
            db.TransitionContext.Add(new List<AddTransitionContent> { ab, bc });

            // b is side A of bc, so bc takes 3 on side A and 4 on side B; ab, where b is side B,
            // stays at 0 and 0.
            db.TransitionContext.UpdateTransition(new AddClipContent { ID = "b", Index = 3 });
            Assert.Equal((3, 4), (bc.Index_A, bc.Index_B));
            Assert.Equal((0, 0), (ab.Index_A, ab.Index_B));

            // c is side B of bc: side B becomes 3 and side A 2.
            db.TransitionContext.UpdateTransition(new AddClipContent { ID = "c", Index = 3 });
            Assert.Equal((2, 3), (bc.Index_A, bc.Index_B));
        }

        [Fact]
        public void S5_Text()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            // Only x is text; y is an animation on the same track.
            AddClipContent text = Clip("x", type: MaterialType.Text, track: "v", begin: 5), other = Clip("y", type: MaterialType.Animation, track: "v", begin: 9);
            db.TextContext.Add(text);
            db.TextContext.Add(new List<AddClipContent> { other });

            Assert.True(db.TextContext.Exists(text));
            Assert.Equal(new[] { text }, db.TextContext.GetTextSegments());
            // x starts at 5, inside the probe clip's 0-9.
            Assert.Equal(new[] { text }, db.TextContext.GetByMediaClip(Clip("m", begin: 0, end: 9)));

            db.TextContext.Delete(text);
            Assert.False(db.TextContext.Exists(text));
            // The text context deletes the animation too; a clip on a missing track is passed over
            // without error.
            db.TextContext.Delete(new List<AddClipContent> { other, Clip("z", track: "none") });
            Assert.Empty(log.Tracks[0].Segments);
        }

        [Fact]
        public void S6_Animations()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            AddClipContent anim = Clip("x", type: MaterialType.Animation, track: "v", begin: 9), text = Clip("y", type: MaterialType.Text, track: "v");
            db.AnimationContext.Add(anim);
            db.AnimationContext.Add(text);

            Assert.True(db.AnimationContext.Exists(anim));
            // Only the animation comes back, and its start at 9 is the probe clip's last frame.
            Assert.Equal(new[] { anim }, db.AnimationContext.GetAnimationsSegments());
            Assert.Equal(new[] { anim }, db.AnimationContext.GetByMediaClip(Clip("m", begin: 0, end: 9)));

            db.AnimationContext.Delete(anim);
            Assert.False(db.AnimationContext.Exists(anim));
            // The animation context deletes the text clip too.
            db.AnimationContext.Delete(new List<AddClipContent> { text });
            Assert.Empty(log.Tracks[0].Segments);
        }

        [Fact]
        public void S7_Filters()
        {
            AddFilterContent f1 = new AddFilterContent(), f2 = new AddFilterContent(), f3 = new AddFilterContent();
            db.EffectContext.Add(f1);
            db.EffectContext.Add(new List<AddFilterContent> { f2, f3 });
            // Filters keep call order in the log.
            Assert.Equal(new[] { f1, f2, f3 }, log._filters);

            db.EffectContext.Delete(f2);
            db.EffectContext.Delete(new List<AddFilterContent> { f1 });
            // Deleting by object and by list leaves only f3.
            Assert.Equal(new[] { f3 }, log._filters);
        }

        [Fact]
        public void S8_AudioIsKeptSortedAndRenumbered()
        {
            AudioClipContent late = Audio("late", 50, 80), early = Audio("early", 0, 30), mid = Audio("mid", 20, 40);
            db.AudioContext.Add(late);
            db.AudioContext.Insert(1, early);
            db.AudioContext.Add(mid);

            // Inserting early at 1 and adding mid last still yields start order, with indexes 0,
            // 1, 2.
            Assert.Equal(new[] { early, mid, late }, db.AudioContext.Audios());
            Assert.Equal(new[] { 0, 1, 2 }, log._Audios.Select(t => t.ClipData.Index));
            // 80 is the greatest end, late's.
            Assert.Equal(80, db.AudioContext.GetMaxTime());

            db.AudioContext.Delete(early);
            // Deleting early renumbers mid to 0 and late to 1.
            Assert.Equal(new[] { 0, 1 }, new[] { mid.ClipData.Index, late.ClipData.Index });
        }
    }
}
