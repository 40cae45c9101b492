// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using Esri.ArcGISRuntime.Geometry;

namespace Esri.ArcGISRuntime.Controls
{
    /// <summary>
    /// A view given by its center point and scale.
    /// </summary>
    public class ViewpointCenter
    {
        public ViewpointCenter(MapPoint center, double scale)
        {
            Center = center;
            Scale = scale;
        }

        public MapPoint Center { get; }

        public double Scale { get; }
    }
}
