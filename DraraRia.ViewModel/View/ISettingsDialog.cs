using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The application settings dialog.
    /// </summary>
    public interface ISettingsDialog : IView
    {
    }
}
