/*
 * Window abstraction: show, dialog, hide, activate and close, plus DataContext and closing and
 * closed events.
 */
using System;
using System.ComponentModel;

namespace DraraRia.ViewModel.Core
{
  public interface IView
  {
    event CancelEventHandler Closing;
    event EventHandler Closed;
    bool Activate();
    void Close();
    object DataContext { get; set; }
    void Hide();
    void Show();
    bool? ShowDialog();
  }
}
