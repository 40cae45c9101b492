using Esri.ArcGISRuntime.Layers;
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer
{
    /// <summary>
    /// A map feature layer paired with the settings its search uses.
    /// </summary>
    public interface ISearchLayer<T> where T : SearchLayerSettings
    {
        FeatureLayer FeatureLayer { get; set; }
        bool IsValid { get; set; }
        string LayerName { get; set; }
        string Name { get; set; }
        string SearchLayerType { get; set; }
        T Settings { get; set; }
    }
}
