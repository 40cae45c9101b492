// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Geometry
{
    /// <summary>
    /// The kinds of geometry the stand-in holds.
    /// </summary>
    public enum GeometryType
    {
        Point,
        Multipoint
    }
}
