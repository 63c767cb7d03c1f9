/*
 * Adds and removes filter entries on the project's filter track, working directly on the
 * TrackFilters object it was given.
 */
using MovieMaker.Models.JsonModels;
using MovieMaker.Models.Model.ProjectManagementModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieMaker.DataBase.DbContext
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
            m_stTrackFilters.Remove(in_stFilterContent);
        }
        public void Delete(List<AddFilterContent> in_lstFilterContent)
        {
            // Removes every entry that equals any item in the given list, repeated entries
            // included.
            m_stTrackFilters.RemoveAll(t => in_lstFilterContent.Contains(t));
        }
    }
}
