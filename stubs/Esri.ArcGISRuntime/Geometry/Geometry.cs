// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// Base of every shape: its kind.
    /// </summary>
    public abstract class Geometry
    {
        protected Geometry(SpatialReference spatialReference)
        {
        }

        public abstract GeometryType GeometryType { get; }
    }
}
