/*
 * Describes a GIS source file: its name, the layers it contains, a hyperlink, an id, and whether
 * it may be updated automatically.
 */
namespace DraraRia.Model.AgencySettings
{
    public class GisDataSourceFile
    {
        public string FileName { get; set; }
        public GisDataLayer[] GisDataLayers { get; set; }
        public string Hyperlink { get; set; }
        public string Id { get; set; }
        public bool IsAutoUpdateable { get; set; }
    }
}
