using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings
{
    /// <summary>
    /// Opens the settings dialog.
    /// </summary>
    public interface IShowSettingsDialogCommand : ICommand, ICommandBase
    {
    }
}
