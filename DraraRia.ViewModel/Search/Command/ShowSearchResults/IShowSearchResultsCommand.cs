using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command.ShowSearchResults
{
    /// <summary>
    /// Shows the search results dialog over the main view.
    /// </summary>
    public interface IShowSearchResultsCommand : ICommand, ICommandBase
    {
    }
}
