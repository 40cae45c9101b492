// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// Base of the tables a feature layer draws from.
    /// </summary>
    public abstract class FeatureTable
    {
    }
}
