using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Help;
using DraraRia.ViewModel.View;
using System.Windows;

namespace GarteNor.ViewModel
{
    public class HelpCommand : CommandBase, IHelpCommand
    {
        private readonly IHelpViewModel helpViewModel;
        private readonly IMainView mainView;
        private readonly IViewFactory viewFactory;

        public HelpCommand(
            IMainView mainView,
            IViewFactory viewFactory,
            IHelpViewModel helpViewModel)
        {
            this.mainView = mainView;
            this.viewFactory = viewFactory;
            this.helpViewModel = helpViewModel;
        }

        /// <summary>
        /// Each run creates a new dialog with the shared help view model. Owner ties it to the main
        /// window, and ShowDialog blocks until it closes. Both casts throw unless the objects are
        /// Windows.
        /// </summary>
        public override void Execute(object parameter)
        {
            var helpDialog = (IView) viewFactory.Create<IHelpDialog>();

            ((Window) helpDialog).Owner = (Window) mainView;
            helpDialog.DataContext = helpViewModel;
            helpDialog.ShowDialog();
        }
    }
}
