// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// A feature table served from a web address. The stand-in only holds the address; it calls no server.
    /// </summary>
    public class ServiceFeatureTable : FeatureTable
    {
        public string ServiceUri { get; set; }
    }
}
