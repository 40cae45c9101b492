using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Map.Command
{
    /// <summary>
    /// Centres the map on a search result.
    /// </summary>
    public interface IRecenterMapCommand : ICommand, ICommandBase
    {
    }
}
