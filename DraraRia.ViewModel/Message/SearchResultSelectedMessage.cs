/*
 * Carries the selected search result; unlike the other messages here, it does not derive from
 * MessageBase.
 */
using DraraRia.Model;

namespace DraraRia.ViewModel.Message
{
    public class SearchResultSelectedMessage
    {
        public SearchResultSelectedMessage(SearchResult searchResult)
        {
            SearchResult = searchResult;
        }

        public SearchResult SearchResult { get; }
    }
}
