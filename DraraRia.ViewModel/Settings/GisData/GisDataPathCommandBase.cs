/*
 * Shared base for the GIS data path commands. It holds the settings view model they act on and
 * raises CanExecuteChanged each time that view model reports a selected path change, so the
 * CanExecute checks in derived commands refresh.
 */
using DraraRia.ViewModel.Command.Core;
using System.ComponentModel;

namespace DraraRia.ViewModel.Settings.GisData
{
    public abstract class GisDataPathCommandBase : CommandBase, IGisDataPathCommandBase
    {
        protected readonly IGisDataSettingsViewModel GisDataSettingsViewModel;

        protected GisDataPathCommandBase(IGisDataSettingsViewModel gisDataSettingsViewModel)
        {
            GisDataSettingsViewModel = gisDataSettingsViewModel;
            GisDataSettingsViewModel.SelectedPathChanged += HandleSelectedPathChanged;
        }

        private void HandleSelectedPathChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseCanExecuteChanged();
        }
    }
}
