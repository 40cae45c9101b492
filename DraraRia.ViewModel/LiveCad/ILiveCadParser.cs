/*
 * Contract converting a LiveCad data string to another string.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadParser
  {
    string Parse(string liveCadData);
  }
}
