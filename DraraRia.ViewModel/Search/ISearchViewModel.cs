/*
 * Describes the search panel's view model by combining smaller contracts: the query string and
 * caret, a no-results flag, the current result, and paged result lists. On top of these it adds
 * commands to search, clear, close, step through results and show a result on the map, plus error,
 * address and display texts. Because it implements each narrow contract, it can be passed wherever
 * only one part is needed, such as the query string and current-result holders that the
 * initiate-search factory takes.
 */
using DraraRia.Model;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Search.Command.InitiateSearch;
using DraraRia.ViewModel.Search.Infrastructure;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Search
{
    public interface ISearchViewModel : ISearchQueryString, IShowSearchResults, ICurrentSearchResult, IPagedResults<SearchResult>, ISearchResultsList<SearchResult>, IPagedResults, INotifyPropertyChanged, IViewModel
    {
        event EventHandler CurrentSearchResultChanged;

        ICommand ClearSearchQueryCommand { get; }

        ICommand CloseCommand { get; }

        string ErrorMessage { get; }

        IInitiateSearchCommand InitiateSearchCommand { get; }

        ICommand NextResultCommand { get; }

        ICommand PreviousResultCommand { get; }

        SearchResult SelectedItem { get; set; }

        ICommand ShowCachedSearchCommand { get; }

        bool ShowErrorMessage { get; }

        ICommand ShowResultOnMapCommand { get; }

        string SelectedAddress { get; }

        string CurrentVisibleAerialLayerName { get; set; }

        string CommonNameDisplayText { get; set; }

        bool CommonNameDisplayTextVisible { get; set; }

    }
}
