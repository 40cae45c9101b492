/*
 * Profile list row exposing a file name and a display name.
 */
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile
{
  public interface IProfileListItemViewModel : IViewModel
  {
    string FileName { get; }
    string Name { get; }
  }
}
