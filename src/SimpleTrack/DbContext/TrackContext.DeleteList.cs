using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    /// <summary>
    /// Deletes a list of tracks from the shared track list; their segments go with them.
    /// </summary>
    public partial class TrackContext
    {
        public void Delete(List<AddTrackContent> in_lstClipContent)
        {
            foreach (var clipDatum in in_lstClipContent)
                Delete(clipDatum);
        }
    }
}
