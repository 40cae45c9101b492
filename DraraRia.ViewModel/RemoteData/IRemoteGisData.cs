/*
 * Declares asynchronous updates of a cache from a remote GIS data source. The three overloads take
 * no progress reporting, overall progress only, or a single file name with both overall and
 * per-file download progress.
 */
using DraraRia.ViewModel.DownloadProgress;
using System;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.RemoteData
{
    public interface IRemoteGisData
    {
        Task UpdateCacheFromRemoteSourceAsync();

        Task UpdateCacheFromRemoteSourceAsync(IProgress<CacheUpdateProgressInfo> overallProgress);

        Task UpdateCacheFromRemoteSourceAsync(string fileName, IProgress<CacheUpdateProgressInfo> overallProgress, IProgress<FileDownloadProgressInfo> downloadProgress);
    }
}
