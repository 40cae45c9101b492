using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Help;
using DraraRia.ViewModel.View;
using System.Windows;

namespace GarteNor.ViewModel
{
    public class HelpCommand : CommandBase, IHelpCommand
    {
        private readonly IHelpViewModelFactory helpViewModelFactory;
        private readonly IMainView mainView;
        private readonly IViewFactory viewFactory;

        public HelpCommand(
            IMainView mainView,
            IViewFactory viewFactory,
            IHelpViewModelFactory helpViewModelFactory)
        {
            this.mainView = mainView;
            this.viewFactory = viewFactory;
            this.helpViewModelFactory = helpViewModelFactory;
        }

        /// <summary>
        /// Each run creates a new dialog with its own help view model. Owner ties it to the main
        /// window, and ShowDialog blocks until it closes. Both casts throw unless the objects are
        /// Windows.
        /// </summary>
        public override void Execute(object parameter)
        {
            var helpDialog = viewFactory.Create<IHelpDialog>();

            ((Window) helpDialog).Owner = (Window) mainView;
            helpDialog.DataContext = helpViewModelFactory.Create(helpDialog);
            helpDialog.ShowDialog();
        }
    }
}
