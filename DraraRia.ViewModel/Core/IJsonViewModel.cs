/*
 * Generic view model over a class T with a parameterless constructor, exposing Data plus Load,
 * Save, Cleanup and property-change notification.
 */
using System.ComponentModel;

namespace DraraRia.ViewModel.Core
{
  public interface IJsonViewModel<T> where T : class, new()
  {
    event PropertyChangedEventHandler PropertyChanged;
    void Cleanup();
    T Data { get; }
    bool IsInDesignMode { get; }
    T Load();
    void RaisePropertyChanged(string propertyName);
    void Save();
  }
}
