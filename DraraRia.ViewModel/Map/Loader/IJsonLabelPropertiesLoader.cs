/*
 * Contract loading ArcGIS label properties for a layer id.
 */
using Esri.ArcGISRuntime.Layers;

namespace DraraRia.ViewModel.Map.Loader
{
  public interface IJsonLabelPropertiesLoader
  {
    LabelProperties LoadLabelProperties(string layerId);
  }
}
