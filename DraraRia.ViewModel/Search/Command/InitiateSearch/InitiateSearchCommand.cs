/*
 * Runs a map search for the query held in the shared search query string and blocks until it
 * finishes. Execution clears the current result and the cached raw results, sends a
 * search-initiated message, and awaits the map searcher on a thread-pool task. If the search
 * succeeds, it sends a search-completed message. If exactly one raw result came back and the query
 * does not start with "@", it also sends that result as selected and clears the query. Failures
 * show a message box listing the inner exception messages.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model.Search.Process;
using DraraRia.Model.Search.Result;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Search.Command.InitiateSearch
{
    public class InitiateSearchCommand : GenericCommandBase<string>, IInitiateSearchCommand
    {
        readonly ICurrentSearchResult currentSearchResult;
        readonly IMapSearcher mapSearcher;
        readonly IMessageBox messageBox;
        readonly IMessenger messenger;
        readonly ISearchQueryString searchQueryString;
        readonly ISearchResults searchResults;

        public InitiateSearchCommand(ISearchQueryString searchQueryString, ICurrentSearchResult currentSearchResult,
            IMapSearcher mapSearcher, IMessenger messenger, ISearchResults searchResults, IMessageBox messageBox)
        {
            this.searchQueryString = searchQueryString;
            this.currentSearchResult = currentSearchResult;
            this.mapSearcher = mapSearcher;
            this.messenger = messenger;
            this.searchResults = searchResults;
            this.messageBox = messageBox;
        }

        public override bool CanExecute(object parameter)
        {
            // Only null or empty is checked here, so a whitespace-only query enables the command;
            // ExecuteInternal then resets that query to empty instead of searching.
            return !string.IsNullOrEmpty(searchQueryString.SearchQueryString);
        }

        void DumpAggregateExceptionToMessageBox(AggregateException ex)
        {
            string innerExceptionMessages = string.Empty;

            foreach (var e in ex.InnerExceptions)
            {
                innerExceptionMessages += e.Message;
            }

            messageBox.Show(innerExceptionMessages, "Search Error");
        }

        protected override void ExecuteInternal(string parameter)
        {
            if (string.IsNullOrWhiteSpace(searchQueryString.SearchQueryString))
            {
                searchQueryString.SearchQueryString = string.Empty;
                return;
            }

            currentSearchResult.CurrentSearchResult = null;

            messenger.Send(new SearchInitiatedMessage());

            searchResults.RawResults.Clear();
            try
            {
                // Wait blocks the caller until the search ends, and any failure inside SearchAsync
                // arrives wrapped in an AggregateException, which is why only that type is caught.
                Task.Run(async () => { await SearchAsync(); }).Wait();
            }
            catch (AggregateException e)
            {
                // A failed search is reported and not announced as completed.
                DumpAggregateExceptionToMessageBox(e);
                return;
            }
            // A query starting with "@" is announced as complete but never auto-selects a result,
            // even when exactly one came back.
            if (searchQueryString.SearchQueryString.StartsWith("@"))
            {
                messenger.Send(new SearchCompletedMessage());
                return;
            }

            messenger.Send(new SearchCompletedMessage());

            // With three results the list is left for the user to choose from; with one result
            // that result is sent as selected and the query box is emptied.
            if (ShouldAutoNavigate())
            {
                SelectSearchResult();
            }
        }

        async Task<bool> SearchAsync()
        {
            await mapSearcher.Search(searchQueryString.SearchQueryString);

            return true;
        }

        void SelectSearchResult()
        {
            messenger.Send(new SearchResultSelectedMessage(searchResults.RawResults[0]));

            searchQueryString.SearchQueryString = string.Empty;
        }

        bool ShouldAutoNavigate()
        {
            return searchResults.RawResults.Count == 1;
        }
    }
}
