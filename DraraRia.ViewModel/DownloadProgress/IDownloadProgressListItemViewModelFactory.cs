/*
 * IocFactory-marked factory building one download row from file metadata and a shared overall
 * progress reporter.
 */
using System;
using DraraRia.Model.CustomAttributes;
using DraraRia.Model.RemoteData;

namespace DraraRia.ViewModel.DownloadProgress
{
  [IocFactory]
  public interface IDownloadProgressListItemViewModelFactory
  {
    IDownloadProgressListItemViewModel Create(GisFileMetadata gisFileMetadata, IProgress<CacheUpdateProgressInfo> overallProgress);
  }
}
