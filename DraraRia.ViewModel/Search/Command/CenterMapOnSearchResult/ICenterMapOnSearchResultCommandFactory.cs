/*
 * Declares a factory that builds the command which centers the map on a search result, bound to a
 * search view model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Search.Command.CenterMapOnSearchResult
{
    [IocFactory]
    public interface ICenterMapOnSearchResultCommandFactory
    {
        ICenterMapOnSearchResultCommand Create(ISearchViewModel searchViewModel);
    }
}
