using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The About dialog.
    /// </summary>
    public interface IAboutDialog : IView
    {
    }
}
