/*
 * Command run with a chosen search result. A non-null result is broadcast as a
 * SearchResultSelectedMessage through the messenger, and the search text is then emptied. A null
 * result instead runs the search view model's close command.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Message;

namespace DraraRia.ViewModel.Search.Command.CenterMapOnSearchResult
{
    public class CenterMapOnSearchResultCommand : GenericCommandBase<SearchResult>, ICenterMapOnSearchResultCommand
    {
        private readonly IMessenger messenger;
        private readonly ISearchViewModel searchViewModel;

        public CenterMapOnSearchResultCommand(ISearchViewModel searchViewModel, IMessenger messenger)
        {
            this.searchViewModel = searchViewModel;
            this.messenger = messenger;
        }

        protected override void ExecuteInternal(SearchResult searchResult)
        {
            if (searchResult != null)
            {
                SendSearchResultSelectedMessage(searchResult);
                // The message is sent before the query is cleared, so recipients still see the old
                // query text while they handle the result.
                ClearSearchQuery();
            }
            else
            {
                // CloseCommand runs with a null parameter, and its CanExecute is not checked
                // first.
                searchViewModel.CloseCommand.Execute(null);
            }
        }

        private void ClearSearchQuery()
        {
            searchViewModel.SearchQueryString = string.Empty;
        }

        private void SendSearchResultSelectedMessage(SearchResult searchResult)
        {
            messenger.Send(new SearchResultSelectedMessage(searchResult));
        }
    }
}
