/*
 * Opens the current search result's hyperlink with the operating system's default handler through
 * Process.Start. CanExecute requires a selected result whose hyperlink is not blank, and it is
 * re-queried whenever a search-result-selected message arrives.
 */
using System;
using System.Diagnostics;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Message;

namespace DraraRia.ViewModel.Search.Command
{
    public class OpenHyperlinkCommand : CommandBase, IOpenHyperlinkCommand
    {
        readonly ISearchViewModel searchViewModel;

        public OpenHyperlinkCommand(ISearchViewModel searchViewModel, IMessenger messenger)
        {
            this.searchViewModel = searchViewModel;
            RegisterForMessages(messenger);
        }

        public override void Execute(object parameter)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(searchViewModel.CurrentSearchResult.Hyperlink))
                {
                    // Any exception, including one from a null CurrentSearchResult or from
                    // starting the process, is caught, so a link that cannot be opened does
                    // nothing visible.
                    Process.Start(searchViewModel.CurrentSearchResult.Hyperlink);
                }
            }
            catch (Exception) { }
        }

        public override bool CanExecute(object parameter)
        {
            try
            {
                if (searchViewModel.CurrentSearchResult != null)
                    return searchViewModel.CurrentSearchResult.Hyperlink.Trim() != "";
            }
            catch (Exception) { }

            return false;
        }

        void HandleSearchResultSelected(SearchResultSelectedMessage obj)
        {
            RaiseCanExecuteChanged();
        }

        void RegisterForMessages(IMessenger messenger)
        {
            messenger.Register<SearchResultSelectedMessage>(this, HandleSearchResultSelected);
        }
    }
}
