using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Profile.Command
{
    /// <summary>
    /// Saves the edited profile.
    /// </summary>
    public interface ISaveProfileCommand : ICommand, ICommandBase
    {
    }
}
