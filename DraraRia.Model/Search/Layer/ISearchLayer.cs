/*
 * Declares a searchable map layer, with its feature layer, validity flag, names, type label and
 * settings typed to the layer's own settings class.
 */
using Esri.ArcGISRuntime.Layers;

namespace DraraRia.Model.Search.Layer
{
    public interface ISearchLayer<T> where T:Settings.SearchLayer.SearchLayerSettings
    {
        FeatureLayer FeatureLayer { get; set; }
        bool IsValid { get; set; }
        string Name { get; set; }
        string LayerName { get; set; }

        string SearchLayerType { get; set; }
        T Settings { get; set; }
    }
}
