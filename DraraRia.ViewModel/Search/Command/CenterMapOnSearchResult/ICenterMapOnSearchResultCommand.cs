using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command.CenterMapOnSearchResult
{
    /// <summary>
    /// Selects a search result so the map centres on it.
    /// </summary>
    public interface ICenterMapOnSearchResultCommand : ICommand, ICommandBase
    {
    }
}
