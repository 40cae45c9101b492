/*
 * Holds one agency profile: its name, GIS data file paths, layer definitions, target map paths and
 * free-form key/value profile settings.
 */
using System.Collections.Generic;

namespace DraraRia.Model.AgencySettings
{
    public class AgencySettings
    {
        /// <summary>
        /// Every collection starts empty, so a new profile can be enumerated without null checks.
        /// </summary>
        public AgencySettings()
        {
            GisDataFiles = new string[0];
            GisDataLayers = new GisDataLayer[0];
            TargetMapPaths = new string[0];
            ProfileSettings = new Dictionary<string, string>();
        }

        public string[] GisDataFiles { get; set; }
        public GisDataLayer[] GisDataLayers { get; set; }
        public string Name { get; set; }
        public Dictionary<string, string> ProfileSettings { get; set; }
        public string[] TargetMapPaths { get; set; }
    }
}
