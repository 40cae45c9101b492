/*
 * One file's download row: name, percent progress, completion flag and an async start.
 */
using System.Threading.Tasks;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.DownloadProgress
{
  public interface IDownloadProgressListItemViewModel : IViewModel
  {
    bool IsDownloadComplete { get; }
    string Name { get; }
    int ProgressPercent { get; }
    Task StartDownloadAsync();
  }
}
