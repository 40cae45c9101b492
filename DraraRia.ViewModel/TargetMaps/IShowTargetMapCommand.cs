using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    /// <summary>
    /// Opens a target map.
    /// </summary>
    public interface IShowTargetMapCommand : ICommand, ICommandBase
    {
    }
}
