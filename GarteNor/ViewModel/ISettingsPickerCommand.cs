using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Starts the settings picker program.
    /// </summary>
    public interface ISettingsPickerCommand : ICommand, ICommandBase
    {
    }
}
