using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.SplashScreen
{
    /// <summary>
    /// The window shown while the application starts.
    /// </summary>
    public interface ISplashScreen : IView
    {
    }
}
