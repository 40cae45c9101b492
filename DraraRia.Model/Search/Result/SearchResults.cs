/*
 * Collects raw search results in a list created empty and never replaced, alongside a separately
 * set total count.
 */
using System.Collections.Generic;

namespace DraraRia.Model.Search.Result
{
    public class SearchResults : ISearchResults
    {
        public SearchResults()
        {
            RawResults = new List<SearchResult>();
        }

        public IList<SearchResult> RawResults { get; }


        /// <summary>
        /// Set independently of RawResults, so it need not equal RawResults.Count.
        /// </summary>
        public int TotalSearchResultsCount { get; set; }
    }
}
