/*
 * Lets the user pick a folder and appends it to the GIS data path list of the settings view model
 * held by the base class, skipping folders that are already listed.
 */
using DraraRia.ViewModel.FrameworkWrappers;
using System;
namespace DraraRia.ViewModel.Settings.GisData
{
    public class AddGisDataPathCommand : GisDataPathCommandBase, IAddGisDataPathCommand
    {
        private readonly IWpfFolderBrowserDialogFactory browserDialogFactory;
        public AddGisDataPathCommand(IGisDataSettingsViewModel gisDataSettingsViewModel, IWpfFolderBrowserDialogFactory browserDialogFactory) 
            : base(gisDataSettingsViewModel)
        {
            this.browserDialogFactory = browserDialogFactory;
        }


        public override void Execute(object parameter)
        {
            var folderBrowserDialog = browserDialogFactory.Create("Select a Folder to Add");
            var result = folderBrowserDialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true (confirmed) adds a
            // path. False or null (cancelled or closed) leaves the list unchanged.
            if (result != null && result == true)
            {
                if (!GisDataSettingsViewModel.AvailableGisDataPaths.Contains(folderBrowserDialog.FileName))
                {
                    GisDataSettingsViewModel.AvailableGisDataPaths.Add(folderBrowserDialog.FileName);
                }
            }
        }
    }
}
