/*
 * Dialog view model after a cache update: cancel and restart commands plus a settable
 * ShouldRestart flag.
 */
using System.Windows.Input;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.CacheUpdate
{
  public interface ICacheUpdateCompletedDialogViewModel : IViewModel
  {
    ICommand CancelCommand { get; }
    ICommand RestartCommand { get; }
    bool ShouldRestart { get; set; }
  }
}
