// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// A point: x (longitude in WGS 84) then y (latitude).
    /// </summary>
    public class MapPoint : Geometry
    {
        public MapPoint(double x, double y) : this(x, y, null)
        {
        }

        public MapPoint(double x, double y, SpatialReference spatialReference) : base(spatialReference)
        {
            X = x;
            Y = y;
        }

        public override GeometryType GeometryType => GeometryType.Point;

        public double X { get; }

        public double Y { get; }
    }
}
