using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Map.Command
{
    /// <summary>
    /// Doubles the map scale.
    /// </summary>
    public interface IZoomOutCommand : ICommand, ICommandBase
    {
    }
}
