/*
 * Contract reporting whether a LiveCad listener is running.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadListenerChecker
  {
    bool IsListening();
  }
}
