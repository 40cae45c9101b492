/*
 * Generic base for a search over one kind of layer, settings and result. SearchAsync simply awaits
 * the subclass's SearchInternalAsync. Inside that, subclasses read attribute text through MapField
 * and turn each feature into a result through CreateSearchResult, which forwards to the abstract
 * CreateSearchResultInternal.
 */
using Esri.ArcGISRuntime.Data;
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Result;
using DraraRia.Model.Settings.SearchLayer;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraraRia.Model.Search
{
    public abstract class MapSearch<TLayer, TSearchLayerSettings, TSearchResult>
        : IMapSearch
        where TLayer : ISearchLayer<TSearchLayerSettings>
        where TSearchLayerSettings : SearchLayerSettings
        where TSearchResult : SearchResult, new()
    {
        /// <summary>
        /// Builds one result from a feature of the given layer. TSearchResult must have a
        /// parameterless constructor, so implementations can create it with new.
        /// </summary>
        protected abstract TSearchResult CreateSearchResultInternal(TLayer layer, Feature feature);

        /// <summary>
        /// Runs the whole search for the raw query text; SearchAsync adds nothing around this call.
        /// </summary>
        protected abstract Task SearchInternalAsync(string searchQuery);

        public async Task SearchAsync(string searchQuery)
        {
            await SearchInternalAsync(searchQuery);
        }

        /// <summary>
        /// Returns the attribute as text, or empty when the feature has no such field or the field
        /// holds null.
        /// </summary>
        protected static string MapField(Feature feature, string fieldName)
        {
            object fieldValue;
            if (feature.Attributes.TryGetValue(fieldName, out fieldValue)) return fieldValue?.ToString() ?? string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Kept non-virtual so every result is created through the one abstract hook.
        /// </summary>
        protected TSearchResult CreateSearchResult(TLayer layer, Feature feature)
        {
            return CreateSearchResultInternal(layer, feature);
        }
    }
}
