/*
 * Shared base for the page and result navigation commands. It listens to the paged results object
 * and raises CanExecuteChanged whenever the page or the selection changes, so each subclass's
 * CanExecute is queried again.
 */
using System.ComponentModel;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    public abstract class PagedResultsCommand : CommandBase, IPagedResultsCommand
    {
        protected readonly IPagedResults PagedResults;

        protected PagedResultsCommand(IPagedResults pagedResults)
        {
            PagedResults = pagedResults;
            HookEvents();
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // "CurrentPage" is matched as a literal string, so page changes refresh the commands
            // only if IPagedResults raises PropertyChanged with exactly that name.
            if (e.PropertyName == "CurrentPage" ||
                e.PropertyName == nameof(IPagedResults.SelectedIndex))
            {
                RaiseCanExecuteChanged();
            }
        }

        private void HookEvents()
        {
            PagedResults.PropertyChanged += HandlePropertyChanged;
        }
    }
}
