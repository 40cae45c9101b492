/*
 * Contract that starts listening for LiveCad data.
 */
using System.Windows;

namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadDataListener
  {
    void ListenForLiveCadData();
  }
}
