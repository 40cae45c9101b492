using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Profile.Select
{
    /// <summary>
    /// Opens the profile selection dialog.
    /// </summary>
    public interface ISelectProfileCommand : ICommand, ICommandBase
    {
    }
}
