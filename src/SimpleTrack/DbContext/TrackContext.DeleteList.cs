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
        public void Delete(List<AddTrackContent> in_lstTrackContent)
        {
            foreach (var stTrackContent in in_lstTrackContent)
                Delete(stTrackContent);
        }
    }
}
