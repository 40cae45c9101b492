/*
 * Describes a list of results of type T shown in pages: the result items, texts for the page
 * number and the result count, and commands to move to the next or previous page.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Search.Infrastructure
{
    public interface ISearchResultsList<T>
    {
        ICommand NextPageCommand { get; }

        string PageNumberText { get; }

        ICommand PreviousPageCommand { get; }

        string ResultCountText { get; }

        ObservableCollection<T> SearchResults { get; }
    }
}
