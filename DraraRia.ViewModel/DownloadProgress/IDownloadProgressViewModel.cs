/*
 * Download dialog view model: a live collection of per-file rows, an overall percent, a completion
 * flag and an async start covering the download.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.DownloadProgress
{
  public interface IDownloadProgressViewModel : IViewModel
  {
    ObservableCollection<IDownloadProgressListItemViewModel> ActiveDownloads { get; }
    bool IsDownloadComplete { get; }
    int OverallProgressPercent { get; }
    Task StartDownloadAsync();
  }
}
