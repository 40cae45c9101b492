/*
 * Removes the selected target map path and is enabled only while a path is selected. It refreshes
 * that state whenever the settings view model announces a selection change.
 */
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public class DeleteTargetMapPathCommand : CommandBase, IDeleteTargetMapPathCommand
    {
        /// <summary>
        /// This string must equal the name of the SelectedPath property, which
        /// TargetMapSettingsViewModel raises through a lambda. If the property is renamed without
        /// updating this string, the enabled state stops refreshing.
        /// </summary>
        private const string SelectedPathPropertyName = "SelectedPath";

        private readonly ITargetMapSettingsViewModel targetMapSettingsViewModel;


        public DeleteTargetMapPathCommand(ITargetMapSettingsViewModel targetMapSettingsViewModel)
        {
            this.targetMapSettingsViewModel = targetMapSettingsViewModel;

            targetMapSettingsViewModel.PropertyChanged += HandlePropertyChanged;
        }


        public override bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(targetMapSettingsViewModel.SelectedPath);
        }

        public override void Execute(object parameter)
        {
            targetMapSettingsViewModel.TargetMapPaths.Remove(targetMapSettingsViewModel.SelectedPath);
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
