/*
 * Contract sending one LiveCad data string.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadDataSender
  {
    void SendData(string data);
  }
}
