/*
 * Holds one settable flag for on-screen keyboard visibility.
 */
namespace DraraRia.ViewModel.Keyboard
{
  public interface IShowOnScreenKeyboard
  {
    bool ShowOnScreenKeyboard { get; set; }
  }
}
