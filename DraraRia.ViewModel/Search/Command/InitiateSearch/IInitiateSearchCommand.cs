using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command.InitiateSearch
{
    /// <summary>
    /// Runs a search on the current query.
    /// </summary>
    public interface IInitiateSearchCommand : ICommand, ICommandBase
    {
    }
}
