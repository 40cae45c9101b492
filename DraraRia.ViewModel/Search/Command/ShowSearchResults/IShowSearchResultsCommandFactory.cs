/*
 * Declares a factory that builds the show-search-results command from the search view model and
 * the main view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Search.Command.ShowSearchResults
{
    [IocFactory]
    public interface IShowSearchResultsCommandFactory
    {
        IShowSearchResultsCommand Create(ISearchViewModel searchViewModel, IView mainView);
    }
}
