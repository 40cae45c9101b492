/*
 * Both public getters share GetProfileSettings and differ only in the cast and in which JSON file
 * they fall back to.
 */
using System.Linq;
using Esri.ArcGISRuntime.Layers;
using DraraRia.Model.Search;
using DraraRia.Model.Settings;
using DraraRia.Model.Settings.SearchLayer;
using DraraRia.Repository.Settings;

namespace DraraRia.ViewModel.Map.Loader
{
    /// <summary>
    /// Takes a layer's search settings from the current profile's GisDataLayers entry with the
    /// layer's ID, else from the settings JSON file of that layer kind. Returns null when neither
    /// has any.
    /// </summary>
    public class SearchLayerSettingsLoader : ISearchLayerSettingsLoader
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IJsonSettingsRepository jsonSettingsRepository;

        public SearchLayerSettingsLoader(IApplicationSettings applicationSettings, IJsonSettingsRepository jsonSettingsRepository)
        {
            this.applicationSettings = applicationSettings;
            this.jsonSettingsRepository = jsonSettingsRepository;
        }

        public AddressPointSearchLayerSettings GetAddressPointSearchSettings(FeatureLayer lyr)
        {
            // The as-cast falls back when the profile entry holds settings of another kind. For
            // example, if the layer's profile entry holds IntersectionSearchLayerSettings, the
            // cast yields null and AddressSearchLayerSettings.json is loaded instead.
            return GetProfileSettings(lyr) as AddressPointSearchLayerSettings ??
                   jsonSettingsRepository.Load<AddressPointSearchLayerSettings>("AddressSearchLayerSettings.json");
        }

        public IntersectionSearchLayerSettings GetIntersectionSearchLayerSettings(FeatureLayer lyr)
        {
            return GetProfileSettings(lyr) as IntersectionSearchLayerSettings ??
                   jsonSettingsRepository.Load<IntersectionSearchLayerSettings>("IntersectionSearchLayerSettings.json");
        }

        private SearchLayerSettings GetProfileSettings(FeatureLayer lyr)
        {
            // CurrentProfile and its GisDataLayers must be non-null, or this throws.
            var dataLayers = applicationSettings.CurrentProfile.GisDataLayers;
            // With duplicate IDs the first entry wins. A missing entry and an entry whose settings
            // are null both give null, which sends the caller to the JSON file.
            return dataLayers.FirstOrDefault(p => p.GisDataLayerId == lyr.ID)?.SearchLayerSettings;
        }
    }
}
