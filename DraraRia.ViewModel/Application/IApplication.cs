/*
 * Contract for shutting the application down.
 */
namespace DraraRia.ViewModel.Application
{
  public interface IApplication
  {
    void Shutdown();
  }
}
