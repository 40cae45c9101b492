/*
 * Contract creating an ArcGIS Runtime Map control.
 */
using Esri.ArcGISRuntime.Controls;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  public interface IArcGisMapCreator
  {
    Esri.ArcGISRuntime.Controls.Map CreateMap();
  }
}
