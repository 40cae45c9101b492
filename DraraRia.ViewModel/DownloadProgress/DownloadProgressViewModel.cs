/*
 * Tracks a batch of file downloads: one list item per file name, all started together, with an
 * overall percentage of finished files. Every list item shares a single CacheUpdateProgressInfo
 * reporter whose reports HandleCacheProgress counts. IsDownloadComplete is set only after every
 * item's download task has finished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using DraraRia.Model.RemoteData;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.DownloadProgress
{
    public class DownloadProgressViewModel : ViewModelBase, IDownloadProgressViewModel
    {
        private readonly IList<string> filesToDownload;
        private int downloadedFiles;
        private bool isDownloadComplete;
        private int overallProgressPercent;

        public DownloadProgressViewModel(IList<string> filesToDownload,
            IDownloadProgressListItemViewModelFactory listItemViewModelFactory)
        {
            this.filesToDownload = filesToDownload;
            var progress = new Progress<CacheUpdateProgressInfo>(HandleCacheProgress);

            var downloadProgressListItemViewModels = filesToDownload
                .Select(p => listItemViewModelFactory.Create(new GisFileMetadata {FileName = p}, progress));

            // The ObservableCollection constructor enumerates the Select, so the factory runs once
            // per file here and not on each later enumeration.
            ActiveDownloads = new ObservableCollection<IDownloadProgressListItemViewModel>(downloadProgressListItemViewModels);
        }

        public ObservableCollection<IDownloadProgressListItemViewModel> ActiveDownloads { get; }

        public bool IsDownloadComplete
        {
            get { return isDownloadComplete; }
            private set
            {
                isDownloadComplete = value;
                RaisePropertyChanged(() => IsDownloadComplete);
            }
        }

        public int OverallProgressPercent
        {
            get { return overallProgressPercent; }
            private set
            {
                overallProgressPercent = value;
                RaisePropertyChanged(() => OverallProgressPercent);
            }
        }

        public async Task StartDownloadAsync()
        {
            // Downloads run concurrently. If any of them fails, the awaited task throws and
            // IsDownloadComplete stays false.
            await Task.WhenAll(ActiveDownloads.Select(p => p.StartDownloadAsync()));
            IsDownloadComplete = true;
        }

        private void HandleCacheProgress(CacheUpdateProgressInfo progressInfo)
        {
            Console.WriteLine(progressInfo.FileName);
            // Each report counts as one file: with three files, the reports give 33, 66 and then
            // 100 after truncation.
            var progressPercentage = ++downloadedFiles/(double) filesToDownload.Count;
            OverallProgressPercent = (int)(progressPercentage * 100);
        }
    }
}
