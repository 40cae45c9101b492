using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog shown when the licence is invalid.
    /// </summary>
    public interface IInvalidLicenseDialog : IView
    {
    }
}
