using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog that names a new profile.
    /// </summary>
    public interface ICreateProfileDialog : IView
    {
    }
}
