/*
 * IocFactory-marked factory building a backspace command bound to a search query string.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Keyboard.Backspace
{
  [IocFactory]
  public interface IBackspaceCommandFactory
  {
    IBackspaceCommand Create(ISearchQueryString searchQueryString);
  }
}
