/*
 * Moves a paged result list back one page and selects its first result.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    public class PreviousPageCommand : PagedResultsCommand, IPreviousPageCommand
    {
        public PreviousPageCommand(IPagedResults pagedResults) : base(pagedResults)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // Page numbers start at 1, so the command is disabled on the first page.
            return PagedResults.CurrentPageNumber > 1;
        }

        public override void Execute(object parameter)
        {
            PagedResults.DecrementPageNumber();
            PagedResults.SelectedIndex = 0;
        }
    }
}
