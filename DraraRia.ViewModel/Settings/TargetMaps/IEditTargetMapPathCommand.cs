using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    /// <summary>
    /// Replaces the selected target map path with a browsed folder.
    /// </summary>
    public interface IEditTargetMapPathCommand : ICommand, ICommandBase
    {
    }
}
