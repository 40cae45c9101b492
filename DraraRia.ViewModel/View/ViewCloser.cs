/*
 * Closes the view given to its constructor. Close is virtual so subclasses can override it.
 */
namespace DraraRia.ViewModel.View
{
    public class ViewCloser : DraraRia.ViewModel.Core.IViewCloser
    {
        private readonly ViewModel.Core.IView view;

        public ViewCloser(ViewModel.Core.IView target)
        {
            this.view = target;
        }

        public virtual void Close()
        {
            this.view.Close();
        }
    }
}
