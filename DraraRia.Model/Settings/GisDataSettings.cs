/*
 * Holds the GIS data paths as a string array, with no logic.
 */
namespace DraraRia.Model.Settings
{
    public class GisDataSettings
    {
        public string[] GisDataPaths { get; set; }
    }
}
