/*
 * Listener contract: start, report whether listening, and send data.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadListener
  {
    bool IsListening();
    void SendData(string data);
    void Start();
  }
}
