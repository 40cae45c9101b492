// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// How a feature layer labels its features; read from JSON and handed to FeatureLayer.Labeling.
    /// The stand-in draws no labels, so it holds no values.
    /// </summary>
    public class LabelProperties
    {
    }
}
