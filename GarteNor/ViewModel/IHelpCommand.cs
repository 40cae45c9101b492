using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shows the Help dialog over the main view.
    /// </summary>
    public interface IHelpCommand : ICommand, ICommandBase
    {
    }
}
