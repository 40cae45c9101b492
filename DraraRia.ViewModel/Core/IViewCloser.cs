/*
 * Contract for closing a view.
 */
namespace DraraRia.ViewModel.Core
{
  public interface IViewCloser
  {
    void Close();
  }
}
