using GalaSoft.MvvmLight.Messaging;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Search.Command.ShowSearchResults
{
    /// <summary>
    /// Shows the search results dialog with the search view model as its data context, reusing one
    /// window while it stays open, and closes it when a CloseSearchResultsMessage arrives.
    /// </summary>
    public class ShowSearchResultsCommand : CommandBase, IShowSearchResultsCommand
    {
        private readonly IView mainView;
        private readonly ISearchViewModel searchViewModel;
        private readonly IViewFactory viewFactory;
        private ISearchResultsDialog searchResultsDialog;

        public ShowSearchResultsCommand(ISearchViewModel searchViewModel, IView mainView, IViewFactory viewFactory,
            IMessenger messenger)
        {
            this.searchViewModel = searchViewModel;
            this.mainView = mainView;
            this.viewFactory = viewFactory;

            messenger.Register<CloseSearchResultsMessage>(this, HandleCloseSearchResults);
        }

        public override void Execute(object parameter)
        {
            if (searchResultsDialog == null)
            {
                searchResultsDialog = viewFactory.Create<ISearchResultsDialog>();

                // On close the main view gets focus back and the next execution builds a fresh
                // window.
                searchResultsDialog.Closed += (s, e) =>
                {
                    searchResultsDialog = null;
                    mainView.Activate();
                };
                searchResultsDialog.DataContext = searchViewModel;
            }

            searchResultsDialog.Show();
            searchResultsDialog.Activate();
        }

        private void HandleCloseSearchResults(CloseSearchResultsMessage message)
        {
            searchResultsDialog?.Close();
        }
    }
}
