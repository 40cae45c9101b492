using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// Closes the view its closer wraps.
    /// </summary>
    public interface ICloseViewCommand : ICommand, ICommandBase
    {
    }
}
