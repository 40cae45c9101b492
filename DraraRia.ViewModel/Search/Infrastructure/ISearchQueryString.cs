/*
 * Declares the editable search text together with the caret position inside it.
 */
using DraraRia.ViewModel.Search.Command.InitiateSearch;

namespace DraraRia.ViewModel.Search.Infrastructure
{
    public interface ISearchQueryString
    {
        int CaretIndex { get; set; }

        string SearchQueryString { get; set; }
    }
}
