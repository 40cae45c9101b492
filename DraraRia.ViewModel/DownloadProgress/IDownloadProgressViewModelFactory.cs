/*
 * IocFactory-marked factory building the download view model from a list of file names.
 */
using System.Collections.Generic;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.DownloadProgress
{
  [IocFactory]
  public interface IDownloadProgressViewModelFactory
  {
    IDownloadProgressViewModel Create(IList<string> filesToDownload);
  }
}
