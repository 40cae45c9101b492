/*
 * Declares a readable and settable holder for the search result that is currently in focus.
 */
using DraraRia.Model;

namespace DraraRia.ViewModel.Search.Infrastructure
{
    public interface ICurrentSearchResult
    {
        SearchResult CurrentSearchResult { get; set; }
    }
}
