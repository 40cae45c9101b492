/*
 * Opens the About dialog modally, owned by the main window and bound to the injected about view
 * model.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.View;
using System.Windows;
using DraraRia.ViewModel.About;
using DraraRia.ViewModel.Core;

namespace GarteNor.ViewModel
{
    public class AboutCommand : CommandBase, IAboutCommand
    {
        private readonly IAboutViewModel aboutViewModel;
        private readonly IMainView mainView;
        private readonly IViewFactory viewFactory;

        public AboutCommand(
            IMainView mainView,
            IViewFactory viewFactory,
            IAboutViewModel aboutViewModel)
        {
            this.mainView = mainView;
            this.viewFactory = viewFactory;
            // The same view model instance is bound every time the dialog is opened.
            this.aboutViewModel = aboutViewModel;
        }

        public override void Execute(object parameter)
        {
            var aboutDialog = viewFactory.Create<IAboutDialog>();

            ((Window) aboutDialog).Owner = (Window) mainView;
            aboutDialog.DataContext = aboutViewModel;
            // Blocks until the dialog closes.
            aboutDialog.ShowDialog();
        }
    }
}
