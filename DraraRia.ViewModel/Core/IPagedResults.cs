/*
 * Paged result set with notifications, page stepping, a result count and a settable selected
 * index.
 */
using System.ComponentModel;

namespace DraraRia.ViewModel.Core
{
  public interface IPagedResults : INotifyPropertyChanged
  {
    void DecrementPageNumber();
    void IncrementPageNumber();
    int ResultCount { get; }
    int SelectedIndex { get; set; }
    int CurrentPageNumber { get; }
  }
}
