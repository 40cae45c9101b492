/*
 * Abstract base for search layers. It takes the settings object in its constructor and exposes it
 * with the feature layer, validity flag, names and type as settable properties.
 */
using DraraRia.Model.Settings.SearchLayer;
using Esri.ArcGISRuntime.Layers;

namespace DraraRia.Model.Search.Layer
{
    public abstract class SearchLayer<T>
        : ISearchLayer<T>
        where T : SearchLayerSettings
    {
        protected SearchLayer(T settings)
        {
            // The instance passed in is stored as given, so changes made to it elsewhere show
            // here.
            Settings = settings;
        }

        public FeatureLayer FeatureLayer { get; set; }
        public bool IsValid { get; set; }
        public string LayerName { get; set; }
        public string Name { get; set; }
        public string SearchLayerType { get; set; }
        public T Settings { get; set; }
    }
}
