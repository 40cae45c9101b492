/*
 * Extends a view with main-window actions that bring it to the front or minimize it.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    public interface IMainView : IView
    {
        void BringToFront();

        void Minimize();
    }
}
