/*
 * Generic holder of one settable selected item.
 */
namespace DraraRia.ViewModel.Core
{
  public interface ISelectedItem<T>
  {
    T SelectedItem { get; set; }
  }
}
