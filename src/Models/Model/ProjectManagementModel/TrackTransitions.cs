/*
 * The ordered list of transitions an OperationLog keeps.
 */
using System.Collections.Generic;
using MovieMaker.Models.JsonModels;

namespace MovieMaker.Models.Model.ProjectManagementModel
{
    public class TrackTransitions : List<AddTransitionContent>
    {
    }
}
