/*
 * Closes a view through the closer given at construction and ignores the execute parameter.
 */
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.View
{
    public class CloseViewCommand : DraraRia.ViewModel.Command.Core.CommandBase, ICloseViewCommand
    {
        private readonly ViewModel.Core.IViewCloser viewCloser;

        public CloseViewCommand(ViewModel.Core.IViewCloser viewCloser)
        {
            this.viewCloser = viewCloser;
        }

        public override void Execute(object parameter)
        {
            this.viewCloser.Close();
        }
    }
}
