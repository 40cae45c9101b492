/*
 * Sends a show-cached-results message so the last search's results can be displayed again without
 * searching. The command is enabled only while the shared search results hold at least one raw
 * result. Registering for the search-completed message lets it re-query that state after each
 * search.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model.Search.Result;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Message;

namespace DraraRia.ViewModel.Search.Command.ShowCachedSearch
{
    public class ShowCachedSearchCommand : CommandBase, IShowCachedSearchCommand
    {
        readonly ISearchResults searchResults;
        readonly IMessenger messenger;

        public ShowCachedSearchCommand(ISearchResults searchResults, IMessenger messenger)
        {
            this.searchResults = searchResults;
            this.messenger = messenger;


            messenger.Register<SearchCompletedMessage>(this, HandleSearchCompleted);
        }

        public override bool CanExecute(object parameter)
        {
            return this.searchResults.RawResults.Count > 0;
        }

        public override void Execute(object parameter)
        {
            // Repeats the CanExecute check, so calling Execute directly on an empty list sends
            // nothing.
            if (searchResults.RawResults.Count == 0)
            {
                return;
            }

            messenger.Send(new ShowCachedResultsMessage());
        }

        void HandleSearchCompleted(SearchCompletedMessage obj)
        {
            RaiseCanExecuteChanged();
        }
    }
}
