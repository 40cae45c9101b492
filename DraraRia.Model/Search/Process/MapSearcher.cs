/*
 * Sends one query to the address-point, intersection and common-name searches at once; each
 * strategy decides for itself whether the query is its kind by checking for '/' or '@'.
 */
using DraraRia.Model.Search.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraraRia.Model.Search.Process
{
    public class MapSearcher : IMapSearcher
    {
        private readonly ISearchResults searchResults;
        private readonly IList<IMapSearch> searchStrategies; 

        public MapSearcher(IAddressPointSearch addressPointSearch, IIntersectionSearch intersectionSearch, ICommonNameSearch commonNameSearch, ISearchResults searchResults)
        {
            this.searchResults = searchResults;
            searchStrategies = new List<IMapSearch>()
            {
                addressPointSearch,
                intersectionSearch,
                commonNameSearch
            };
        }

        public async Task Search(string searchQuery)
        {
            // Only the total is reset before the strategies run, so it sums this query's matches;
            // raw results are not touched here.
            searchResults.TotalSearchResultsCount = 0;

            await Task.WhenAll(searchStrategies.Select(p => p.SearchAsync(searchQuery)));
        }
    }
}
