/*
 * A filter entry; it adds nothing to the shared id, track and span.
 */
namespace MovieMaker.Models.JsonModels
{
    public class AddFilterContent : ContentBase
    {
    }
}
