using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Profile.Command
{
    /// <summary>
    /// Opens the selected profile for editing.
    /// </summary>
    public interface IEditProfileCommand : ICommand, ICommandBase
    {
    }
}
