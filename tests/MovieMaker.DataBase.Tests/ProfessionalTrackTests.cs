/*
 * Checks the professional DbHelper over a ProfessionalTrackModel, with a fresh model per test.
 * Main-track clips are laid end to end, and other content lives as typed segments on leveled video
 * and audio tracks. Each segment context sees only its own kind. Segment lists read back in start
 * order, and GetTrackMaxTime spans video and audio tracks.
 */
using System.Linq;
using MovieMaker.DataBase.ProfessionalTrack.DbContext;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;
using Xunit;
using static MovieMaker.DataBase.Tests.Make;

namespace MovieMaker.DataBase.Tests
{
    public class ProfessionalTrackTests
    {
        private readonly ProfessionalTrackModel model = new ProfessionalTrackModel();
        private readonly ProfessionalTrack.DbHelper db;

        public ProfessionalTrackTests()
        {
            db = new ProfessionalTrack.DbHelper(model);
        }

        [Fact]
        public void P1_MainTrackClipsAreLaidEndToEnd()
        {
            var main = db.MainTrackContext;
            // Lengths are Out - In + 1: a 100, b 100, c 10 frames.
            AddClipContent a = Clip("a", "0", "99"), b = Clip("b", "50", "149"), c = Clip("c", "0", "9");
            main.AddVideos(a);
            main.AddVideos(b);
            main.AddVideos(c);

            // b follows a at 100-199 as index 1; c then runs 200-209.
            Assert.Equal((100, 199, 1), (b.BeginTime, b.EndTime, b.Index));
            Assert.Equal(209, main.GetMaxTime());
            Assert.Same(b, main.Find(t => t.ID == "b"));
            Assert.Equal(new[] { a, b, c }, main.VideosWithPlaceholderMedia());

            // Delete leaves c at 200 until UpdateAllStartTime runs; then b is 0-99 and c ends at
            // 109.
            main.Delete(a);
            Assert.Equal(200, c.BeginTime);
            main.UpdateAllStartTime();
            Assert.Equal((0, 99, 0), (b.BeginTime, b.EndTime, b.Index));
            Assert.Equal(109, main.GetMaxTime());
        }

        [Fact]
        public void P2_TracksAreListedByLevelAndGiveSegmentsOfEveryKind()
        {
            var tracks = db.TrackContext;
            // v2 at level 2 is added before v1 at level 1.
            var v2 = tracks.Add(TrackType.Video, "v2", 2);
            var v1 = tracks.Add(tracks.AddTrackContent(TrackType.Video, "v1", 1));
            db.TextContext.Add(Clip("text", track: "v1", begin: 5));
            db.AnimationContext.Add(Clip("anim", track: "v2", begin: 1));
            // A transition is content too, placed straight on v1 at frame 3.
            db.TransitionContext.Add(new AddTransitionContent { ID = "tr", TrackID = "v1", BeginTime = 3 });

            Assert.Equal(2, tracks.Count);
            // VideoTracks lists by level; the model keeps insertion order.
            Assert.Equal(new[] { v1, v2 }, tracks.VideoTracks);
            Assert.Equal(new[] { v2, v1 }, model.Tracks);
            Assert.Same(v1, tracks.GetTrackById("v1"));
            // The type argument filters content: the transition is no AddClipContent, so only anim
            // (start 1) and text (start 5) come back, in start order across tracks.
            Assert.Equal(new[] { "anim", "text" }, tracks.GetSegments<AddClipContent>().Select(s => s.ID));
            // As ContentBase the transition is included, at 3 before text at 5.
            Assert.Equal(new[] { "tr", "text" }, tracks.GetSegments<ContentBase>("v1").Select(s => s.ID));

            // Deleting clears the track's segments and drops it from lookups and the count.
            tracks.Delete(v1);
            Assert.Empty(v1.Segments);
            Assert.Null(tracks.GetTrackById("v1"));
            Assert.Equal(1, tracks.Count);
        }

        [Fact]
        public void P3_EachSegmentContextSeesOnlyItsOwnKind()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            db.TrackContext.Add(TrackType.Video, "w", 1);
            // All seven contexts put plain video-type clips on one track, so only the context that
            // added a segment tells the segments apart.
            var contexts = new SegmentsBase[] { db.AnimationContext, db.FilterContext, db.EffectContext, db.MotionContext, db.MediaContext, db.TextContext, db.TransitionContext };
            for (int i = 0; i < contexts.Length; i++)
            {
                // Starts fall from 10 to 4, so each later context's clip begins earlier.
                contexts[i].Add(Clip("c" + i, track: "v", begin: 10 - i));
            }
            db.TextContext.Add(Clip("w-text", track: "w"));

            for (int i = 0; i < contexts.Length; i++)
            {
                Assert.Equal(new[] { "c" + i }, contexts[i].GetSegments<AddClipContent>("v").Select(s => s.ID));
                // Exists and Delete get new objects with the same id and track and still match.
                Assert.True(contexts[i].Exists(Clip("c" + i, track: "v")));
                contexts[i].Delete(Clip("c" + i, track: "v"));
                Assert.False(contexts[i].Exists(Clip("c" + i, track: "v")));
            }
            // The text on track w is untouched by the deletes on v.
            Assert.Equal(new[] { "w-text" }, db.TextContext.GetSegments<AddClipContent>().Select(s => s.ID));
            Assert.Empty(db.MotionContext.GetSegments<AddClipContent>());
        }

        [Fact]
        public void P3_TextIsReSortedAndRenumbered_TransitionKeepsInsertionOrder()
        {
            var text = db.TrackContext.Add(TrackType.Video, "t", 0);
            var transitions = db.TrackContext.Add(TrackType.Video, "x", 1);
            AddClipContent late = Clip("late", track: "t", begin: 50), early = Clip("early", track: "t", begin: 10);
            AddClipContent trLate = Clip("trLate", track: "x", begin: 40), trEarly = Clip("trEarly", track: "x", begin: 5);
            // Index 9 is set by hand to show that transitions are not renumbered.
            trLate.Index = 9;
            db.TextContext.Add(late);
            db.TextContext.Add(early);
            db.TransitionContext.Add(trLate);
            db.TransitionContext.Add(trEarly);

            // Adding text re-sorts the track by start and renumbers: early 0, late 1.
            Assert.Equal(new[] { "early", "late" }, text.Segments.Select(s => s.ID));
            Assert.Equal((0, 1), (early.Index, late.Index));
            db.TransitionContext.Sort("x");
            // Sort on the transition context leaves insertion order and index 9, while GetSegments
            // still reads back in start order.
            Assert.Equal(new[] { "trLate", "trEarly" }, transitions.Segments.Select(s => s.ID));
            Assert.Equal(9, trLate.Index);
            Assert.Equal(new[] { trEarly, trLate }, db.TransitionContext.GetSegments<AddClipContent>("x"));

            // Moving early to 60 and sorting swaps the indexes; deleting late then renumbers early
            // to 0.
            early.BeginTime = 60;
            db.TextContext.Sort("t");
            Assert.Equal((1, 0), (early.Index, late.Index));
            db.TextContext.Delete(late);
            Assert.Equal(0, early.Index);
        }

        [Fact]
        public void P4_MediaItemByTimeOnATrack()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            AddClipContent first = Clip("p1", track: "v", begin: 0, end: 99), second = Clip("p2", track: "v", begin: 100, end: 199);
            db.MediaContext.Add(second);
            db.MediaContext.Add(first);
            // Text covering 200-299 is not media, so frame 250 finds nothing.
            db.TextContext.Add(Clip("text", track: "v", begin: 200, end: 299));

            // Ends are inclusive: 99 is still p1 and 100 starts p2, whatever order they were added
            // in.
            Assert.Same(first, db.MediaContext.GetMediaItemByTime("v", 99));
            Assert.Same(second, db.MediaContext.GetMediaItemByTime("v", 100));
            Assert.Null(db.MediaContext.GetMediaItemByTime("v", 250));
        }

        [Fact]
        public void P5_AudioTracksAndTheirSegments()
        {
            var audioTracks = db.AudioTrackContext;
            var a2 = audioTracks.Add(TrackType.Audio, "a2", 2);
            // a1 is built with AddTrackContent and then stored with Add.
            var a1 = audioTracks.AddTrackContent(TrackType.Audio, "a1", 1);
            audioTracks.Add(a1);
            var music = Clip("music", track: "a1", begin: 30);
            db.AudioContext.Add(music);
            db.AudioContext.Add(Clip("voice", track: "a2"));

            // Both ways mark the track as audio.
            Assert.True(a1.IsAudio && a2.IsAudio);
            Assert.Equal(2, audioTracks.Count);
            // AudioTracks lists by level: a1 then a2.
            Assert.Equal(new[] { a1, a2 }, audioTracks.AudioTracks);
            Assert.Equal(new[] { music }, db.AudioContext.GetSegments<AddClipContent>("a1"));
            Assert.Equal(new[] { music }, audioTracks.GetSegments<AddClipContent>("a1"));
            // Across tracks, voice at 0 comes before music at 30.
            Assert.Equal(new[] { "voice", "music" }, audioTracks.GetSegments<AddClipContent>().Select(s => s.ID));

            // Deleting a1 clears it and leaves only a2 in the model.
            audioTracks.Delete(a1);
            Assert.Empty(a1.Segments);
            Assert.Equal(new[] { a2 }, model.AudioTracks);
        }

        [Fact]
        public void P6_TrackMaxTimeIsTheLatestEndOnVideoAndAudioTracks()
        {
            db.TrackContext.Add(TrackType.Video, "v", 0);
            db.TrackContext.Add(TrackType.Video, "empty", 1);
            db.AudioTrackContext.Add(TrackType.Audio, "a", 0);
            // A 1000-frame main-track clip does not count and empty tracks add nothing, so the max
            // starts at 0.
            db.MainTrackContext.AddVideos(Clip("main", "0", "999"));
            Assert.Equal(0, db.GetTrackMaxTime());

            db.TextContext.Add(Clip("text", track: "v", end: 120));
            Assert.Equal(120, db.GetTrackMaxTime());
            db.AudioContext.Add(Clip("music", track: "a", end: 300));
            // The audio end at 300 beats the text's 120.
            Assert.Equal(300, db.GetTrackMaxTime());
        }

        [Fact]
        public void P7_VideoEffectTracks()
        {
            // The effect context works straight on the model's track list, so its tracks show up
            // in TrackContext's count.
            var effects = new VideoEffectContext(model.Tracks);
            effects.AddTrack("fx");
            effects.AddTrack("fy");
            AddClipContent late = Clip("late", track: "fx", begin: 50), early = Clip("early", track: "fx", begin: 10);
            effects.Add(late);
            effects.Add(early);
            effects.Add(Clip("other", track: "fy"));
            // The filter on fy is content but no AddClipContent, so it never appears in the reads
            // below.
            effects.Add(new AddFilterContent { ID = "filter", TrackID = "fy" });

            Assert.Equal(2, db.TrackContext.Count);
            // early at 10 reads back before late at 50.
            Assert.Equal(new[] { early, late }, effects.GetSegments<AddClipContent>("fx"));
            Assert.True(effects.Exists(early));
            early.BeginTime = 60;
            effects.Sort("fx");
            // With early moved to 60, Sort puts late first.
            Assert.Equal(new[] { late, early }, effects.GetSegments<AddClipContent>("fx"));

            effects.Delete(early);
            Assert.False(effects.Exists(early));
            // Across tracks, other at 0 precedes late at 50, though fx was added first.
            Assert.Equal(new[] { "other", "late" }, effects.GetSegments<AddClipContent>().Select(s => s.ID));
        }
    }
}
