/*
 * Lets the user pick a folder and appends it to the target map path list given at construction,
 * unless that exact path is already listed.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.FrameworkWrappers;
using System;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public class AddTargetMapPathCommand : CommandBase, IAddTargetMapPathCommand
    {
        private readonly IWpfFolderBrowserDialogFactory browserDialogFactory;
        private readonly ITargetMapPathList targetMapPathList;


        public AddTargetMapPathCommand(ITargetMapPathList targetMapPathList, IWpfFolderBrowserDialogFactory browserDialogFactory)
        {
            this.targetMapPathList = targetMapPathList;
            this.browserDialogFactory = browserDialogFactory;
        }


        public override void Execute(object parameter)
        {
            var folderBrowserDialog = browserDialogFactory.Create("Select a Folder to Add");
            var result = folderBrowserDialog.ShowDialog();
            // Only a confirmed dialog (true) proceeds. A false or null result from ShowDialog
            // means cancel, and nothing changes.
            if (result != null && result == true)
            {
                if (!targetMapPathList.TargetMapPaths.Contains(folderBrowserDialog.FileName))
                {
                    // This changes only the bound path collection; TargetMapSettingsViewModel
                    // copies that collection into its Data when saved.
                    targetMapPathList.TargetMapPaths.Add(folderBrowserDialog.FileName);
                }
            }
        }
    }
}
