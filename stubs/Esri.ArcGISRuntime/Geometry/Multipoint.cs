// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// Several points as one geometry.
    /// </summary>
    public class Multipoint : Geometry
    {
        public Multipoint(IEnumerable<MapPoint> points, SpatialReference spatialReference = null) : base(spatialReference)
        {
            Points = new ReadOnlyCollection<MapPoint>(points.ToList());
        }

        public override GeometryType GeometryType => GeometryType.Multipoint;

        public IReadOnlyList<MapPoint> Points { get; }
    }
}
