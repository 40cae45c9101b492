/*
 * Represents one file in the download list: it starts that file's cache update and turns
 * byte-level progress reports into a whole percentage. The overall reporter is passed through
 * unchanged, while the per-file reporter feeds HandleFileDownloadProgress.
 */
using GalaSoft.MvvmLight;
using DraraRia.Model.RemoteData;
using DraraRia.ViewModel.RemoteData;
using System;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.DownloadProgress
{
    public class DownloadProgressListItemViewModel : ViewModelBase, IDownloadProgressListItemViewModel
    {
        private readonly IProgress<CacheUpdateProgressInfo> overallProgress;
        private readonly IProgress<FileDownloadProgressInfo> progress;
        private readonly IRemoteGisData remoteGisData;
        private int progressPercent;

        public DownloadProgressListItemViewModel(GisFileMetadata gisFileMetadata, IProgress<CacheUpdateProgressInfo> overallProgress, IRemoteGisData remoteGisData)
        {
            this.overallProgress = overallProgress;
            this.remoteGisData = remoteGisData;
            Name = gisFileMetadata.FileName;
            // Progress<T> captures the synchronization context current at construction and posts
            // reports to it, so the property changes are raised there.
            progress = new Progress<FileDownloadProgressInfo>(HandleFileDownloadProgress);
        }

        public bool IsDownloadComplete
        {
            get { return ProgressPercent == 100; }
        }

        public string Name { get; }

        public int ProgressPercent
        {
            get { return progressPercent; }
            private set
            {
                progressPercent = value;
                RaisePropertyChanged(() => ProgressPercent);
                // IsDownloadComplete is derived from the percentage, so its change notification is
                // raised at the same time.
                RaisePropertyChanged(() => IsDownloadComplete);
            }
        }

        public async Task StartDownloadAsync()
        {
            await remoteGisData.UpdateCacheFromRemoteSourceAsync(Name, overallProgress, progress);
        }

        private void HandleFileDownloadProgress(FileDownloadProgressInfo progressInfo)
        {
            // The result is truncated: 512 of 2048 bytes gives 25. Only received bytes equal to
            // the total reach 100, which marks the download complete.
            var progressPercentage = progressInfo.ReceivedBytes / (double)progressInfo.TotalBytes;
            ProgressPercent = (int) (progressPercentage*100);
        }
    }
}
