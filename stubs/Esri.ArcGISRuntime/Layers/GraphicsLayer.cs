// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// A layer for graphics the program draws itself, such as search results.
    /// </summary>
    public class GraphicsLayer : Layer
    {
    }
}
