/*
 * Parser contract: a CanParse test, a Parse conversion of raw text and an integer Priority.
 */
namespace DraraRia.ViewModel.LiveCad
{
  public interface ILiveCadDataParser
  {
    bool CanParse(string rawData);
    string Parse(string rawData);
    int Priority { get; }
  }
}
