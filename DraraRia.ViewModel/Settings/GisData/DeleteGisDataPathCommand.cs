/*
 * Removes the selected GIS data path from the list, and is enabled only while a path is selected.
 */
namespace DraraRia.ViewModel.Settings.GisData
{
    public class DeleteGisDataPathCommand : GisDataPathCommandBase, IDeleteGisDataPathCommand
    {
        public DeleteGisDataPathCommand(IGisDataSettingsViewModel gisDataSettingsViewModel) 
            : base(gisDataSettingsViewModel)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // The base class raises CanExecuteChanged whenever the selected path changes, so this
            // check is re-evaluated each time.
            return !string.IsNullOrEmpty(GisDataSettingsViewModel.SelectedPath);
        }

        public override void Execute(object parameter)
        {
            GisDataSettingsViewModel.AvailableGisDataPaths.Remove(GisDataSettingsViewModel.SelectedPath);
        }
    }
}
