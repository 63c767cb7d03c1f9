/*
 * Passes the Photo material type to SegmentsBase and adds a lookup for the clip on a given track
 * that covers a given moment.
 */
using System.Collections.Generic;
using MovieMaker.Models;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel.ProfessionalTrack;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class MediaContext : SegmentsBase
    {
        public MediaContext(List<TrackContent> tracks):base(tracks, MaterialType.Photo)
        {
        }

        /// <summary>
        /// 根据时间获取某条轨迹上的媒体模型
        /// </summary>
        /// <param name="trackId">轨道的ID</param>
        /// <param name="in_iTime">时间</param>
        public AddClipContent GetMediaItemByTime(string trackId, int in_iTime)
        {
            AddClipContent stMediaItem = null;
            List<AddClipContent> lstMediaItems = this.GetSegments<AddClipContent>(trackId);
            for (int i = 0; i < lstMediaItems.Count; i++)
            {
                AddClipContent stItem = lstMediaItems[i];
                int iBeginTime = stItem.BeginTime;
                int iEndTime = stItem.EndTime;
                // Both ends are inclusive, so a time equal to one clip's EndTime and the next
                // clip's BeginTime matches whichever comes first in the returned order; null is
                // returned when no clip covers the time.
                if (in_iTime >= iBeginTime && in_iTime <= iEndTime)
                {
                    stMediaItem = stItem;
                    break;
                }
            }
            return stMediaItem;
        }
    }
}
