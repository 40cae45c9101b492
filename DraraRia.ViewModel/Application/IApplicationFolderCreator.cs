/*
 * Contract for creating the application's folders.
 */
namespace DraraRia.ViewModel.Application
{
  public interface IApplicationFolderCreator
  {
    void CreateApplicationFolders();
  }
}
