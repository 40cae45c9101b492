using System.Windows.Input;
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Settings.GisData
{
    /// <summary>
    /// Base of the add, edit and delete GIS data path commands.
    /// </summary>
    public interface IGisDataPathCommandBase : ICommand, ICommandBase
    {
    }
}
