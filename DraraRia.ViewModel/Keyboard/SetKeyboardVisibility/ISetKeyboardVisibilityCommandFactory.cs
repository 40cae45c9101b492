/*
 * IocFactory-marked factory building a visibility command that acts on any IShowOnScreenKeyboard.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Keyboard.SetKeyboardVisibility
{
  [IocFactory]
  public interface ISetKeyboardVisibilityCommandFactory
  {
    ISetKeyboardVisibilityCommand Create(IShowOnScreenKeyboard showOnScreenKeyboard);
  }
}
