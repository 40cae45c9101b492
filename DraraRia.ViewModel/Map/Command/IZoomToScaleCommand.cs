using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Map.Command
{
    /// <summary>
    /// Sets the map scale.
    /// </summary>
    public interface IZoomToScaleCommand : ICommand, ICommandBase
    {
    }
}
