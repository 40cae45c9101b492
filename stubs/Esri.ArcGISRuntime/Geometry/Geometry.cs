// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// Base of every shape: its kind and the spatial reference its coordinates are in.
    /// </summary>
    public abstract class Geometry
    {
        protected Geometry(SpatialReference spatialReference)
        {
            SpatialReference = spatialReference;
        }

        public abstract GeometryType GeometryType { get; }

        public SpatialReference SpatialReference { get; }
    }
}
