using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog that shows GIS file downloads.
    /// </summary>
    public interface IDownloadProgressDialog : IView
    {
    }
}
