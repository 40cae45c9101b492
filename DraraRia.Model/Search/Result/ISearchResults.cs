/*
 * Singleton-marked store shared by every search: RawResults collects result rows from all
 * strategies, while TotalSearchResultsCount adds up every feature the layer searches matched,
 * including those beyond the cap.
 */
using DraraRia.Model.CustomAttributes;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Result
{
    [IocSingleton(ImplementingType = typeof(SearchResults))]
    public interface ISearchResults
    {
        IList<SearchResult> RawResults { get; }
        int TotalSearchResultsCount { get; set; }
    }
}
