/*
 * Replaces the selected GIS data path with a folder chosen in a browser dialog, and is enabled
 * only while a selection exists.
 */
using DraraRia.ViewModel.FrameworkWrappers;

namespace DraraRia.ViewModel.Settings.GisData
{
    public class EditGisDataPathCommand : GisDataPathCommandBase, IEditGisDataPathCommand
    {
        private readonly IWpfFolderBrowserDialogFactory browserDialogFactory;
        public EditGisDataPathCommand(IGisDataSettingsViewModel gisDataSettingsViewModel, IWpfFolderBrowserDialogFactory browserDialogFactory) 
            : base(gisDataSettingsViewModel)
        {
            this.browserDialogFactory = browserDialogFactory;
        }

        public override bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(GisDataSettingsViewModel.SelectedPath);
        }
        
        /// <summary>
        /// Starts the browser at the selected path; on confirmation the selected path is replaced.
        /// </summary>
        public override void Execute(object parameter)
        {
            var folderBrowserDialog = browserDialogFactory.Create("Select a Folder to Add");
            // Presetting FileName with the current path makes the dialog open on the folder being
            // edited.
            folderBrowserDialog.FileName = GisDataSettingsViewModel.SelectedPath;
            var result = folderBrowserDialog.ShowDialog();
            if (result != null && result.Value)
            {
                var paths = GisDataSettingsViewModel.AvailableGisDataPaths;
                // IndexOf looks up the old value, so it must run before SelectedPath changes. With
                // paths [A, B], B selected and C chosen, index 1 is overwritten to give [A, C],
                // and the entry keeps its position.
                paths[paths.IndexOf(GisDataSettingsViewModel.SelectedPath)] = folderBrowserDialog.FileName;
                GisDataSettingsViewModel.SelectedPath = folderBrowserDialog.FileName;
            }
        }
    }
}
