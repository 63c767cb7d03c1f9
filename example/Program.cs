/*
 * Builds two small timelines and prints their layout. The first holds a main track, three clips
 * and a transition from a to b in an OperationLog. The second holds a photo and a title on one
 * track of a ProfessionalTrackModel. It then prints the track's segments and the latest end time.
 */
using System;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.EnumType;
using MovieMaker.Models.Model.ProjectManagementModel;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

// Simple track: a track, three main-track clips and a transition, laid out in an OperationLog.
var log = new OperationLog();
var simple = new MovieMaker.DataBase.SimpleTrack.DbHelper(log);
simple.TrackContext.Add(TrackType.Video, "main", 0, true);
foreach (var (id, outPoint) in new[] { ("a", "99"), ("b", "49"), ("c", "74") })
{
    // Out points 99, 49 and 74 give 100, 50 and 75 frames, laid end to end.
    simple.MediaContext.AddVideos(new AddClipContent { ID = id, TrackID = "main", In = "0", Out = outPoint });
}
// With In "10" this transition is laid out at frames 0-10 as index 0.
simple.TransitionContext.Add(new AddTransitionContent { ID = "a_b", ClipAID = "a", ClipBID = "b", In = "10" });
foreach (var clip in simple.MediaContext.Videos())
{
    Console.WriteLine($"clip {clip.ID}: {clip.BeginTime}-{clip.EndTime}");
}
foreach (var transition in simple.TransitionContext.Transitions())
{
    Console.WriteLine($"transition {transition.ID}: {transition.BeginTime}-{transition.EndTime}");
}

// Professional track: a track holding a photo and a text segment.
var model = new ProfessionalTrackModel();
var professional = new MovieMaker.DataBase.ProfessionalTrack.DbHelper(model);
professional.TrackContext.Add(TrackType.Video, "v1", 1);
professional.MediaContext.Add(new AddClipContent { ID = "photo", TrackID = "v1", BeginTime = 0, EndTime = 120 });
professional.TextContext.Add(new AddClipContent { ID = "title", TrackID = "v1", BeginTime = 30, EndTime = 90 });
// Segments come back in start order: photo at 0, then title at 30.
foreach (var segment in professional.TrackContext.GetSegments<AddClipContent>("v1"))
{
    Console.WriteLine($"segment {segment.ID}: {segment.BeginTime}-{segment.EndTime}");
}
// The latest segment end across the tracks: 120, the photo's.
Console.WriteLine($"GetTrackMaxTime: {professional.GetTrackMaxTime()}");
