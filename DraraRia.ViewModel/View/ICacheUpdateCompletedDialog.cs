using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog that offers a restart after a cache update.
    /// </summary>
    public interface ICacheUpdateCompletedDialog : IView
    {
    }
}
