using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
    /// <summary>
    /// Base of the commands that page through results.
    /// </summary>
    public interface IPagedResultsCommand : ICommand, ICommandBase
    {
    }
}
