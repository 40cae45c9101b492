/*
 * Each run minimizes the main view this command was built with; the command parameter is ignored.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    public class MinimizeCommand : CommandBase, IMinimizeCommand
    {
        private readonly IMainView mainView;

        public MinimizeCommand(IMainView mainView)
        {
            this.mainView = mainView;
        }

        public override void Execute(object parameter)
        {
            mainView.Minimize();
        }
    }
}
