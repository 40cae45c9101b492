/*
 * IocFactory-marked factory creating a folder browser dialog with a given title.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.FrameworkWrappers
{
  [IocFactory]
  public interface IWpfFolderBrowserDialogFactory
  {
    IWpfFolderBrowserDialog Create(string title);
  }
}
