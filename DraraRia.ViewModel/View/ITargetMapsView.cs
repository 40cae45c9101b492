using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The target map list window.
    /// </summary>
    public interface ITargetMapsView : IView
    {
    }
}
