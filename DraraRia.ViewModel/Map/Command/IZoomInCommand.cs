using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Map.Command
{
    /// <summary>
    /// Halves the map scale.
    /// </summary>
    public interface IZoomInCommand : ICommand, ICommandBase
    {
    }
}
