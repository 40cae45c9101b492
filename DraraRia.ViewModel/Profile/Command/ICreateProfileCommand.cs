using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Profile.Command
{
    /// <summary>
    /// Moves from naming a new profile to editing it.
    /// </summary>
    public interface ICreateProfileCommand : ICommand, ICommandBase
    {
    }
}
