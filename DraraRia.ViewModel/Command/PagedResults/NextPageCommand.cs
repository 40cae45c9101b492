/*
 * Advances a paged result list by one page and selects the first result on the new page.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    public class NextPageCommand : PagedResultsCommand, INextPageCommand
    {
        public NextPageCommand(IPagedResults pagedResults) : base(pagedResults)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // Assumes ten results per page. With 25 results, page 2 gives 20 < 25, so the command
            // is enabled; page 3 gives 30 < 25, so it is not.
            return (PagedResults.CurrentPageNumber*10) < (PagedResults.ResultCount);
        }

        public override void Execute(object parameter)
        {
            PagedResults.IncrementPageNumber();
            PagedResults.SelectedIndex = 0;
        }
    }
}
