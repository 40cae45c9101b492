// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// The spatial references the callers name.
    /// </summary>
    public static class SpatialReferences
    {
        /// <summary>
        /// WGS 84 longitude/latitude (wkid 4326).
        /// </summary>
        public static SpatialReference Wgs84 { get; } = new SpatialReference(4326);
    }
}
