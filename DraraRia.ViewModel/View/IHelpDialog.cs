using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The Help dialog.
    /// </summary>
    public interface IHelpDialog : IView
    {
    }
}
