/*
 * Folder browser dialog wrapper: settable title, folders, link and list options, a ShowDialog
 * returning a nullable bool, and Dispose.
 */
namespace DraraRia.ViewModel.FrameworkWrappers
{
  public interface IWpfFolderBrowserDialog
  {
    bool AddToMruList { get; set; }
    bool DereferenceLinks { get; set; }
    void Dispose();
    string FileName { get; set; }
    string InitialDirectory { get; set; }
    bool? ShowDialog();
    bool ShowHiddenItems { get; set; }
    bool ShowPlacesList { get; set; }
    string Title { get; set; }
  }
}
