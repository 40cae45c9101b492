using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    public class NextResultCommand : PagedResultsCommand, INextResultCommand
    {
        public NextResultCommand(IPagedResults pagedResults) : base(pagedResults)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // A page holds up to ten results; the last page may hold fewer.
            return (PagedResults.SelectedIndex + 1 < System.Math.Min(10, PagedResults.ResultCount - (PagedResults.CurrentPageNumber - 1) * 10));
        }

        public override void Execute(object parameter)
        {
            PagedResults.SelectedIndex++;
        }
    }
}
