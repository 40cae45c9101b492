/*
 * Exposes default ArcGIS label properties in a dictionary keyed by string.
 */
using System.Collections.Generic;
using Esri.ArcGISRuntime.Layers;

namespace DraraRia.ViewModel.Map.Loader
{
  public interface IDefaultLabelProperties
  {
    IDictionary<string, LabelProperties> LabelProperties { get; }
  }
}
