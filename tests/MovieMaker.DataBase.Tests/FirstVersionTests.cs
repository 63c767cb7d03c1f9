/*
 * Checks the DbHelper over an OperationLog, using the Make builders. xUnit builds a new instance
 * per test, so each test gets its own log and helper. Cases cover main-track clips with a
 * placeholder, time lookup, tracks, transitions that keep their given times, text and animation
 * segments, filters and sorted audio.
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
    public class FirstVersionTests
    {
        private readonly OperationLog log = new OperationLog();
        private readonly DbHelper db;

        public FirstVersionTests()
        {
            db = new DbHelper(log);
        }

        [Fact]
        public void A1_MainTrack()
        {
            var media = db.MediaContext;
            // b's In 5 and Out 9 give it five frames; the others default to ten (In 0, Out 9).
            AddClipContent a = Clip("a"), b = Clip("b", "5", "9"), c = Clip("c"), ph = Clip("ph");
            // The placeholder goes in first but is expected to stay last as clips are inserted and
            // added around it.
            ph.PlaceholderMedia = true;
            media.AddVideos(ph);
            media.InsertVideos(0, a);
            media.InsertVideos(0, b);
            // AddVideos places c before the placeholder, giving b, a, c, ph.
            media.AddVideos(c);

            Assert.Equal(new[] { "b", "a", "c", "ph" }, media.VideosWithPlaceholderMedia().Select(v => v.ID));
            // Videos leaves the placeholder out; VideosWithPlaceholderMedia lists every clip.
            Assert.Equal(new[] { "b", "a", "c" }, media.Videos().Select(v => v.ID));
            // Layout: b 0-4, a 5-14 as index 1, c 15-24, ph 25-34.
            Assert.Equal((5, 14, 1), (a.BeginTime, a.EndTime, a.Index));
            Assert.Equal(4, media.Count());
            Assert.Same(ph, media.FindPlaceholderMedia());
            Assert.Same(a, media.FindByID("a"));
            Assert.Same(b, media.Find(t => t.In == "5"));
            Assert.Same(c, media.FindByIndex(2));
            // Position 3 holds the placeholder: FindByIndex(3) does not return it, while
            // HasElement(3) is true.
            Assert.Null(media.FindByIndex(3));
            Assert.True(media.HasElement(3));
            Assert.False(media.HasElement(4));
            // The clip at the given index is included.
            Assert.Equal(new[] { "c", "ph" }, media.QueryVideoClipContentAfterIndex(2).Select(v => v.ID));
            // 34 is the placeholder's end; without it the last frame is c's 24.
            Assert.Equal(34, media.GetMaxTime());
            Assert.Equal(24, media.GetMaxTimeWhitoutPlaceholder());
            Assert.Equal(Tuple.Create(15, 24), media.GetInOutInTrack(c));

            media.Move(2, 0);
            media.UpdateAllStartTime();
            // After moving c to the front and relaying out, c spans 0-9 as index 0.
            Assert.Equal((0, 9, 0), (c.BeginTime, c.EndTime, c.Index));

            media.Delete(c);
            media.Delete(new List<AddClipContent> { b, ph });
            Assert.Equal(new[] { a }, log._videos);
            // After the deletes, a alone is back at 0-9, index 0.
            Assert.Equal((0, 9, 0), (a.BeginTime, a.EndTime, a.Index));
        }

        [Fact]
        public void A2_MediaItemByTime_LastFrameAndLaterClips_WithAndWithoutTransitions()
        {
            AddClipContent a = Clip("a"), b = Clip("b"), c = Clip("c");
            db.MediaContext.AddVideos(a);
            db.MediaContext.AddVideos(b);
            db.MediaContext.AddVideos(c);

            // Clips run 0-9, 10-19 and 20-29; a clip owns its last frame, and 30 is past the end.
            void AssertTimes()
            {
                Assert.Same(a, db.MediaContext.GetMediaItemByTime(9));
                Assert.Same(b, db.MediaContext.GetMediaItemByTime(10));
                Assert.Same(b, db.MediaContext.GetMediaItemByTime(19));
                Assert.Same(c, db.MediaContext.GetMediaItemByTime(29));
                Assert.Null(db.MediaContext.GetMediaItemByTime(30));
            }

            AssertTimes();
            // The same answers are expected with transitions present, so they do not shift the
            // clip lookup.
            db.TransitionContext.Add(new List<AddTransitionContent> { Transition("t1", "a", "b"), Transition("t2", "b", "c") });
            AssertTimes();
        }

        [Fact]
        public void A3_Tracks()
        {
            var tracks = db.TrackContext;
            // Add takes type, id and level and returns the new track; the second form adds a
            // prepared one.
            var t1 = tracks.Add(TrackType.Video, "t1", 2);
            var t2 = tracks.Add(tracks.AddTrackContent(TrackType.Video, "t2", 1));
            t1.Segments.Add(Clip("s"));

            Assert.Same(log.Tracks, tracks.VideoTracks);
            Assert.Same(t1, tracks.GetTrackById("t1"));
            // Level 1 finds t2; LastOrDefault is the track added last.
            Assert.Same(t2, tracks.GetTrackByLvel(1));
            Assert.Same(t2, tracks.LastOrDefault());

            // Deleting a track also empties its segment list.
            tracks.Delete(t1);
            Assert.Empty(t1.Segments);
            Assert.Equal(new[] { t2 }, log.Tracks);
            tracks.Delete(t2);
            Assert.Null(tracks.LastOrDefault());
            Assert.Null(tracks.GetTrackById("t2"));
        }

        [Fact]
        public void A4_TransitionsKeepTheirTimesAsGiven()
        {
            // A helper built without a log starts with no transitions.
            Assert.Empty(new DbHelper().TransitionContext.Transitions());
            var transitions = db.TransitionContext;
            // Here transitions keep their times: after adding, t1 stays at 0-0 despite In 5, and
            // t2 keeps BeginTime 40 and index 0.
            AddTransitionContent t1 = Transition("t1", "a", "b", "5"), t2 = Transition("t2", "b", "c"), t3 = Transition("t3", "c", "d");
            t2.BeginTime = 40;
            transitions.Add(t1);
            transitions.Add(new List<AddTransitionContent> { t2, t3 });

            Assert.Equal((0, 0, 40, 0), (t1.BeginTime, t1.EndTime, t2.BeginTime, t2.Index));
            // b is side B of t1 and side A of t2, so both match.
            Assert.Equal(new[] { t1, t2 }, transitions.GetByMediaClip(Clip("b")));
            Assert.Same(t2, transitions.FindByClipAID("b"));
            Assert.Same(t3, transitions.FindByClipBID("d"));

            // The matching side takes the clip's index and the other side sits next to it: a at 4
            // gives t1 4 and 5, d at 7 gives t3 6 and 7.
            transitions.UpdateTransition(new AddClipContent { ID = "a", Index = 4 });
            transitions.UpdateTransition(new AddClipContent { ID = "d", Index = 7 });
            Assert.Equal((4, 5, 6, 7), (t1.Index_A, t1.Index_B, t3.Index_A, t3.Index_B));

            // Deleting does not move the rest: t2 stays at 40.
            transitions.Delete(t1);
            transitions.Delete(t3);
            Assert.Equal(new[] { t2 }, transitions.Transitions());
            Assert.Equal(40, t2.BeginTime);

            // The id joins track and target with an underscore; the video form is a composite with
            // Out equal to the length, the audio form a mix with three properties.
            var video = transitions.CreateTrackTransition("main", "t2", 250);
            Assert.Equal(("main_t2", "composite", "250", TransitionCategory.Video), (video.ID, video.Title, video.Out, video.TrackType));
            var audio = transitions.CreateAudioTrackTransition("main", "t2", 250);
            Assert.Equal(("main_t2", "mix", "250", TransitionCategory.Audio, 3), (audio.ID, audio.Title, audio.Out, audio.TrackType, audio.Property.Count));
        }

        [Fact]
        public void A5_Text()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            // Only x is text; y is an animation placed on the same track.
            AddClipContent text = Clip("x", type: MaterialType.Text, track: "v", begin: 9), other = Clip("y", type: MaterialType.Animation, track: "v", begin: 5);
            db.TextContext.Add(new List<AddClipContent> { text });
            db.TextContext.Add(other);

            Assert.True(db.TextContext.Exists(text));
            // Text segments are picked by material type, so y is left out.
            Assert.Equal(new[] { text }, db.TextContext.GetTextSegments());
            // x starts at 9, the probe clip's last frame, and still counts as inside 0-9.
            Assert.Equal(new[] { text }, db.TextContext.GetByMediaClip(Clip("m", begin: 0, end: 9)));

            db.TextContext.Delete(text);
            Assert.False(db.TextContext.Exists(text));
            // The text context deletes the animation too, and a clip on a missing track is passed
            // over without error.
            db.TextContext.Delete(new List<AddClipContent> { other, Clip("z", track: "none") });
            Assert.Empty(log.Tracks[0].Segments);
        }

        [Fact]
        public void A6_Animations()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            AddClipContent anim = Clip("x", type: MaterialType.Animation, track: "v", begin: 3), text = Clip("y", type: MaterialType.Text, track: "v");
            db.AnimationContext.Add(anim);
            db.AnimationContext.Add(text);

            Assert.True(db.AnimationContext.Exists(anim));
            // Only the animation comes back; the text on the same track is filtered out.
            Assert.Equal(new[] { anim }, db.AnimationContext.GetAnimationsSegments());
            Assert.Equal(new[] { anim }, db.AnimationContext.GetByMediaClip(Clip("m", begin: 0, end: 9)));

            db.AnimationContext.Delete(anim);
            Assert.False(db.AnimationContext.Exists(anim));
            db.AnimationContext.Delete(new List<AddClipContent> { text });
            // The animation context also deleted the text clip, leaving the track empty.
            Assert.Empty(log.Tracks[0].Segments);
        }

        [Fact]
        public void A7_Filters()
        {
            AddFilterContent f1 = new AddFilterContent(), f2 = new AddFilterContent(), f3 = new AddFilterContent();
            // Filters append to the log in call order.
            db.EffectContext.Add(new List<AddFilterContent> { f1, f2 });
            db.EffectContext.Add(f3);
            Assert.Equal(new[] { f1, f2, f3 }, log._filters);

            db.EffectContext.Delete(new List<AddFilterContent> { f1, f3 });
            db.EffectContext.Delete(f2);
            Assert.Empty(log._filters);
        }

        [Fact]
        public void A8_AudioIsKeptSortedAndRenumbered()
        {
            AudioClipContent late = Audio("late", 50, 60), early = Audio("early", 0, 90), mid = Audio("mid", 20, 40);
            db.AudioContext.Add(late);
            db.AudioContext.Add(early);
            // Added out of order and inserted at 0, the audio list still comes out sorted by start
            // and renumbered 0, 1, 2.
            db.AudioContext.Insert(0, mid);

            Assert.Equal(new[] { early, mid, late }, db.AudioContext.Audios());
            Assert.Equal(new[] { 0, 1, 2 }, log._Audios.Select(t => t.ClipData.Index));
            // 90 is early's end: the greatest end, not the last clip's 60.
            Assert.Equal(90, db.AudioContext.GetMaxTime());

            // Deleting renumbers the remaining clips.
            db.AudioContext.Delete(mid);
            Assert.Equal(new[] { 0, 1 }, new[] { early.ClipData.Index, late.ClipData.Index });
        }
    }
}
