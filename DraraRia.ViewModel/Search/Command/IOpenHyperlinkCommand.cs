using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Search.Command
{
    /// <summary>
    /// Opens the current result's hyperlink.
    /// </summary>
    public interface IOpenHyperlinkCommand : ICommand, ICommandBase
    {
    }
}
