/*
 * Wraps the model's TrackVideos collection, which DbHelper passes by reference, so adds and
 * deletes change the model directly. Clips are laid end to end: UpdateAllStartTime derives each
 * clip's begin, end and index from its In and Out values, and GetMaxTime reads the largest
 * EndTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;

namespace MovieMaker.DataBase.ProfessionalTrack.DbContext
{
    public class MainTrackContext :  IDisposable
    {
        private TrackVideos _trackVideos;
        public MainTrackContext(TrackVideos trackVideos)
        {
            _trackVideos = trackVideos;
        }

        public void Dispose()
        {
          
        }

        /// <summary>
        /// 获取MainTrack中最大的时间
        /// </summary>
        public int GetMaxTime()
        {
            // A null or empty main track gives 0 rather than letting Max throw on an empty
            // sequence.
            if (_trackVideos == null || _trackVideos.Count == 0)
            {
                return 0;
            }
            else
            {
                return _trackVideos.Max(t => t.EndTime);
            }
        }

        public List<AddClipContent> VideosWithPlaceholderMedia()
        {
            List<AddClipContent> lstVideoMediaClip = new List<AddClipContent>();
            // Copies the clips into a new list, so the caller can change it without touching the
            // track.
            lstVideoMediaClip.AddRange(_trackVideos);
            return lstVideoMediaClip;
        }

        public AddClipContent Find(Predicate<AddClipContent> match)
        {
            return _trackVideos.Find(match);
        }

        public void AddVideos(AddClipContent in_stClipContent)
        {
            _trackVideos.Add(in_stClipContent);
            UpdateAllStartTime();
        }

        public void Delete(AddClipContent clipContent)
        {
            _trackVideos.Remove(clipContent);
        }

        public void UpdateAllStartTime()
        {
            // Example: clips with In/Out 0/99 then 10/59 get 0 to 99 and 100 to 149, since the
            // next start is the previous EndTime plus 1 and spans are inclusive. In and Out must
            // parse as integers or int.Parse throws.
            var originStartTime = 0;
            for (int i = 0; i < _trackVideos.Count; i++)
            {
                var clipItem = _trackVideos[i];
                clipItem.BeginTime = originStartTime;
                clipItem.EndTime = originStartTime + (int.Parse(clipItem.Out) - int.Parse(clipItem.In));
                originStartTime = originStartTime + (int.Parse(clipItem.Out) - int.Parse(clipItem.In)) + 1;
                clipItem.Index = i;
            }
        }
    }
}
