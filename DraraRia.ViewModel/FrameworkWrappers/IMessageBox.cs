/*
 * Message box wrapper with three Show overloads; only the one taking MessageBoxButton returns the
 * user's MessageBoxResult.
 */
using System.Windows;

namespace DraraRia.ViewModel.FrameworkWrappers
{
  public interface IMessageBox
  {
    void Show(string message);
    void Show(string message, string caption);
    MessageBoxResult Show(string message, string caption, MessageBoxButton messageBoxButton);
  }
}
