/*
 * Moves the selection to the previous result within the current page.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    public class PreviousResultCommand : PagedResultsCommand, IPreviousResultCommand
    {
        public PreviousResultCommand(IPagedResults pagedResults) : base(pagedResults)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // Stops at index 0, the first result on the page; moving to an earlier page is left to
            // PreviousPageCommand.
            return (PagedResults.SelectedIndex > 0);
        }

        public override void Execute(object parameter)
        {
            PagedResults.SelectedIndex--;
        }
    }
}
