using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.CacheUpdate.Command
{
    /// <summary>
    /// Asks for a restart and closes the dialog.
    /// </summary>
    public interface ITriggerRestartCommand : ICommand, ICommandBase
    {
    }
}
