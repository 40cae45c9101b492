using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Keyboard.Backspace
{
    /// <summary>
    /// Removes the character before the caret.
    /// </summary>
    public interface IBackspaceCommand : ICommand, ICommandBase
    {
    }
}
