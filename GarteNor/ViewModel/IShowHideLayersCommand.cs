using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shows or hides the map layer named by the parameter.
    /// </summary>
    public interface IShowHideLayersCommand : ICommand, ICommandBase
    {
    }
}
