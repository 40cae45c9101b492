using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Profile.Create
{
    /// <summary>
    /// Opens the dialog that names a new profile.
    /// </summary>
    public interface IShowNewProfileDialogCommand : ICommand, ICommandBase
    {
    }
}
