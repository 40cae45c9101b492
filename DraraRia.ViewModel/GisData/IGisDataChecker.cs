/*
 * Contract reporting whether GIS data is available.
 */
namespace DraraRia.ViewModel.GisData
{
  public interface IGisDataChecker
  {
    bool IsGisDataAvailable();
  }
}
