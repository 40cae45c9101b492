using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    /// <summary>
    /// Shows or hides the additional info text.
    /// </summary>
    public interface IToggleAdditionalInfoTextVisibilityCommand : ICommand, ICommandBase
    {
    }
}
