/*
 * Opens the settings dialog. Each execution creates a new dialog and a new settings view model for
 * it, so no view model state carries over between openings.
 */
using System.Windows;

using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Settings
{
    public class ShowSettingsDialogCommand : Command.Core.CommandBase, IShowSettingsDialogCommand
    {
        private readonly IView ownerView;
        private readonly IViewFactory viewFactory;
        private readonly ISettingsViewModelFactory settingsViewModelFactory;

        public ShowSettingsDialogCommand(IView ownerView, IViewFactory viewFactory, ISettingsViewModelFactory settingsViewModelFactory)
        {
            this.ownerView = ownerView;
            this.viewFactory = viewFactory;
            this.settingsViewModelFactory = settingsViewModelFactory;
        }

        public override void Execute(object parameter)
        {
            var settingsDialog = viewFactory.Create<ISettingsDialog>();
            var settingsViewModel = settingsViewModelFactory.Create(settingsDialog);
            // DataContext is set before ShowDialog so that bindings are in place when the dialog
            // appears.
            settingsDialog.DataContext = settingsViewModel;
            settingsDialog.ShowDialog();
        }
    }
}
