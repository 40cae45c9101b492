using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    /// <summary>
    /// Shows the target map list window.
    /// </summary>
    public interface IShowTargetMapListCommand : ICommand, ICommandBase
    {
    }
}
