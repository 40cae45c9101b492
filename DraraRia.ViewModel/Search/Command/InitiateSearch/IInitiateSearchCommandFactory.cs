/*
 * Declares a factory that builds the initiate-search command from two narrow parts of the search
 * state: the query string holder and the current-result holder.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Search.Command.InitiateSearch
{
    [IocFactory]
    public interface IInitiateSearchCommandFactory
    {
        IInitiateSearchCommand Create(ISearchQueryString searchQueryString, ICurrentSearchResult currentSearchResult);
    }
}
