/*
 * Settings exposing the LiveCad listener's port number.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadSettings
  {
    int ListenerPortNumber { get; }
  }
}
