using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command.ClearSearchQuery
{
    /// <summary>
    /// Empties the search query.
    /// </summary>
    public interface IClearSearchQueryCommand : ICommand, ICommandBase
    {
    }
}
