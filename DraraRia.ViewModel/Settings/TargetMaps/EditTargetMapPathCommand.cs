/*
 * Replaces the selected target map path with a folder chosen in a browser dialog, and is enabled
 * only while a path is selected. It listens to the settings view model's property changes to
 * refresh that enabled state.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.FrameworkWrappers;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public class EditTargetMapPathCommand : CommandBase, IEditTargetMapPathCommand
    {
        private const string SelectedPathPropertyName = "SelectedPath";

        private readonly IWpfFolderBrowserDialogFactory browserDialogFactory;
        private readonly ITargetMapSettingsViewModel targetMapSettingsViewModel;


        public EditTargetMapPathCommand(ITargetMapSettingsViewModel targetMapSettingsViewModel, IWpfFolderBrowserDialogFactory browserDialogFactory)
        {
            this.targetMapSettingsViewModel = targetMapSettingsViewModel;
            this.browserDialogFactory = browserDialogFactory;

            targetMapSettingsViewModel.PropertyChanged += HandlePropertyChanged;
        }


        public override bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(targetMapSettingsViewModel.SelectedPath);
        }

        public override void Execute(object parameter)
        {
            var folderBrowserDialog = browserDialogFactory.Create("Select a Folder to Add");
            // Presetting FileName with the selected path makes the dialog open on the folder being
            // edited.
            folderBrowserDialog.FileName = targetMapSettingsViewModel.SelectedPath;
            var result = folderBrowserDialog.ShowDialog();
            if (result != null && result.Value)
            {
                // The selected entry is replaced; there is no duplicate check as adding does.
                var paths = targetMapSettingsViewModel.TargetMapPaths;
                // IndexOf looks up the old value, so this must run before SelectedPath changes.
                // With paths [A, B], B selected and C chosen, index 1 becomes C, giving [A, C] in
                // the same position.
                paths[paths.IndexOf(targetMapSettingsViewModel.SelectedPath)] = folderBrowserDialog.FileName;
                // Moving the selection to the new value keeps it on the edited entry.
                targetMapSettingsViewModel.SelectedPath = folderBrowserDialog.FileName;
            }
        }

        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SelectedPathPropertyName)
            {
                RaiseCanExecuteChanged();
            }
        }
    }
}
