using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Keyboard.EnterKeystroke
{
    /// <summary>
    /// Inserts the key's text at the caret.
    /// </summary>
    public interface IEnterKeystrokeCommand : ICommand, ICommandBase
    {
    }
}
