/*
 * Describes one GIS data layer by its id, the id of its source file, label properties, search
 * settings, and a SearchLayerType that defaults to None.
 */
using Esri.ArcGISRuntime.Layers;
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.AgencySettings
{
    public class GisDataLayer
    {
        public string GisDataLayerId { get; set; }
        public string GisDataSourceFileId { get; set; }
        public LabelProperties LabelProperties { get; set; }
        public SearchLayerSettings SearchLayerSettings { get; set; }
        public SearchLayerType SearchLayerType { get; set; }
    }
}
