using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    /// <summary>
    /// Removes the selected target map path.
    /// </summary>
    public interface IDeleteTargetMapPathCommand : ICommand, ICommandBase
    {
    }
}
