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
            return (PagedResults.SelectedIndex < 10);
        }

        public override void Execute(object parameter)
        {
            PagedResults.SelectedIndex++;
        }
    }
}
