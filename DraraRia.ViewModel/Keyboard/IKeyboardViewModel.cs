/*
 * On-screen keyboard view model: backspace, Enter, clear, search and visibility commands, with the
 * visibility flag inherited from IShowOnScreenKeyboard.
 */
using System.Windows.Input;
using DraraRia.ViewModel.Core;
using GalaSoft.MvvmLight;
using DraraRia.ViewModel.Keyboard.Backspace;
using DraraRia.ViewModel.Keyboard.EnterKeystroke;
using DraraRia.ViewModel.Keyboard.SetKeyboardVisibility;

namespace DraraRia.ViewModel.Keyboard
{
  /// <summary>
  /// Because it is an IShowOnScreenKeyboard, this view model itself fits the visibility command
  /// factory's parameter.
  /// </summary>
  public interface IKeyboardViewModel : IShowOnScreenKeyboard, IViewModel
  {
    IBackspaceCommand BackspaceCommand { get; }
    ICommand ClearSearchQueryCommand { get; }
    IEnterKeystrokeCommand EnterKeystrokeCommand { get; }
    ICommand InitiateSearchCommand { get; }
    ISetKeyboardVisibilityCommand SetKeyboardVisibilityCommand { get; }
  }
}
