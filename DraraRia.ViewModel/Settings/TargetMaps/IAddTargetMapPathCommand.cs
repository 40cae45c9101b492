using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    /// <summary>
    /// Adds a browsed folder to the target map paths.
    /// </summary>
    public interface IAddTargetMapPathCommand : ICommand, ICommandBase
    {
    }
}
