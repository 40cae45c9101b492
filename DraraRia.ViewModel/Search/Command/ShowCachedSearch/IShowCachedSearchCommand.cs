using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command.ShowCachedSearch
{
    /// <summary>
    /// Shows the last search's results again.
    /// </summary>
    public interface IShowCachedSearchCommand : ICommand, ICommandBase
    {
    }
}
