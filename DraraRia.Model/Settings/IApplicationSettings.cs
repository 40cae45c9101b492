/*
 * Read-only view of the active agency profile, GIS files and settings; its
 * SearchSettings.MaxSearchResults caps how many rows the layer searches add.
 */
using DraraRia.Model.AgencySettings;

namespace DraraRia.Model.Settings
{
    public interface IApplicationSettings
    {
        AgencySettings.AgencySettings CurrentProfile { get; }
        string[] GisDataFiles { get; }
        SearchSettings SearchSettings { get; }
        TargetMapSettings TargetMapSettings { get; }
    }
}
