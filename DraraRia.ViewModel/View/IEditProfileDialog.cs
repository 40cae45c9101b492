using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog that edits a profile.
    /// </summary>
    public interface IEditProfileDialog : IView
    {
    }
}
