/*
 * Contract for restarting the application.
 */
namespace DraraRia.ViewModel.Core
{
  public interface IApplicationRestarter
  {
    void Restart();
  }
}
