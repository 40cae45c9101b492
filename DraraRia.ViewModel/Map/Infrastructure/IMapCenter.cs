/*
 * Holds the map's settable center point as an ArcGIS MapPoint.
 */
using Esri.ArcGISRuntime.Geometry;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  public interface IMapCenter
  {
    MapPoint CenterPoint { get; set; }
  }
}
