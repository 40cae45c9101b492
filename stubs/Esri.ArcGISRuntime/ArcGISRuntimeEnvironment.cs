// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime
{
    /// <summary>
    /// Holds the client id the program sets before it starts the map engine.
    /// </summary>
    public static class ArcGISRuntimeEnvironment
    {
        public static string ClientId { get; set; }

        /// <summary>
        /// The stand-in has no native engine to start, so nothing can fail here.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
