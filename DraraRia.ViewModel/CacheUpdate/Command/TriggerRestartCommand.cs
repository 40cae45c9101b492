/*
 * Restart button command: records the restart choice on the dialog view model and closes the
 * dialog.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.CacheUpdate.Command
{
    public class TriggerRestartCommand : CommandBase, ITriggerRestartCommand
    {
        private readonly IViewCloser viewCloser;
        private readonly ICacheUpdateCompletedDialogViewModel viewModel;

        public TriggerRestartCommand(IViewCloser viewCloser, ICacheUpdateCompletedDialogViewModel viewModel)
        {
            this.viewCloser = viewCloser;
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            // The flag is set before Close, so anything reacting to the view closing already sees
            // ShouldRestart as true.
            viewModel.ShouldRestart = true;
            viewCloser.Close();
        }
    }
}
