using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Keyboard.SetKeyboardVisibility
{
    /// <summary>
    /// Shows or hides the on-screen keyboard.
    /// </summary>
    public interface ISetKeyboardVisibilityCommand : ICommand, ICommandBase
    {
    }
}
