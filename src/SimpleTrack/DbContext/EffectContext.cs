/*
 * Wraps the shared TrackFilters collection so filters can be added or removed one at a time or in
 * batches. Each method forwards straight to the list and does no ordering or index upkeep.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System.Collections.Generic;

namespace MovieMaker.DataBase.SimpleTrack.DbContext
{
    public class EffectContext
    {
        private TrackFilters m_stTrackFilters;

        public EffectContext(TrackFilters in_stTrackFilters)
        {
            m_stTrackFilters = in_stTrackFilters;
        }

        public void Add(AddFilterContent in_stFilterContent)
        {
            m_stTrackFilters.Add(in_stFilterContent);
        }

        public void Add(List<AddFilterContent> in_lstFilterContent)
        {
            m_stTrackFilters.AddRange(in_lstFilterContent);
        }

        public void Delete(AddFilterContent in_stFilterContent)
        {
            // Removes only the first equal entry.
            m_stTrackFilters.Remove(in_stFilterContent);
        }

        public void Delete(List<AddFilterContent> in_lstFilterContent)
        {
            // Removes every stored entry that the given list contains, including duplicates.
            m_stTrackFilters.RemoveAll(t => in_lstFilterContent.Contains(t));
        }
    }
}
