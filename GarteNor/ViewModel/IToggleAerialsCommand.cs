using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shows the next aerial layer of the map.
    /// </summary>
    public interface IToggleAerialsCommand : ICommand, ICommandBase
    {
    }
}
