using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// Shuts the application down; the parameter says whether to prompt first.
    /// </summary>
    public interface IExitApplicationCommand : ICommand, ICommandBase
    {
    }
}
