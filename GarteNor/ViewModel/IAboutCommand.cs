using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shows the About dialog over the main view.
    /// </summary>
    public interface IAboutCommand : ICommand, ICommandBase
    {
    }
}
