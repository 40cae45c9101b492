/*
 * Command contract that can raise its can-execute change notification.
 */
namespace DraraRia.ViewModel.Command.Core
{
  public interface ICommandBase
  {
    void RaiseCanExecuteChanged();
  }
}
