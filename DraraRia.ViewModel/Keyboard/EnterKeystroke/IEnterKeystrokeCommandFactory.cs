/*
 * IocFactory-marked factory building an Enter keystroke command bound to a search query string.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Keyboard.EnterKeystroke
{
  [IocFactory]
  public interface IEnterKeystrokeCommandFactory
  {
    IEnterKeystrokeCommand Create(ISearchQueryString searchQueryString);
  }
}
