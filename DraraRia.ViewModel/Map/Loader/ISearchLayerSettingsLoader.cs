/*
 * Reads address point and intersection search settings from a given ArcGIS feature layer, one
 * method for each.
 */
using Esri.ArcGISRuntime.Layers;
using DraraRia.Model.Search;

namespace DraraRia.ViewModel.Map.Loader
{
  public interface ISearchLayerSettingsLoader
  {
    AddressPointSearchLayerSettings GetAddressPointSearchSettings(FeatureLayer lyr);
    IntersectionSearchLayerSettings GetIntersectionSearchLayerSettings(FeatureLayer lyr);
  }
}
