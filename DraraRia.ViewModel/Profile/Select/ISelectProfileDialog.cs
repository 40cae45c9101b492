using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Select
{
    /// <summary>
    /// The dialog that lists profiles to edit.
    /// </summary>
    public interface ISelectProfileDialog : IView
    {
    }
}
