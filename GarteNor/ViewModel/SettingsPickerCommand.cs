using System.Diagnostics;
using DraraRia.Common;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    public class SettingsPickerCommand : CommandBase, ISettingsPickerCommand
    {
        /// <summary>
        /// Starts the settings picker from the working folder, as App does when the AgencyId is blank.
        /// </summary>
        public override void Execute(object parameter)
        {
            Process.Start(Constants.Application.SettingsFormExeName);
        }
    }
}
