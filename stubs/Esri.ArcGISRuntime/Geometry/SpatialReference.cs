// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// A coordinate system, known by its well-known id.
    /// </summary>
    public class SpatialReference
    {
        public SpatialReference(int wkid)
        {
        }
    }
}
