using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shows or hides the layer list panel.
    /// </summary>
    public interface IToggleShowHideLayersVisibilityCommand : ICommand, ICommandBase
    {
    }
}
