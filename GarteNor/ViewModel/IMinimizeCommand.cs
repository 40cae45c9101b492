using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Minimizes the main view.
    /// </summary>
    public interface IMinimizeCommand : ICommand, ICommandBase
    {
    }
}
