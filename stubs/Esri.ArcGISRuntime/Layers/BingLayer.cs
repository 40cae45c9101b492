// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// An online aerial imagery layer. The stand-in only holds its key and style; it calls no server.
    /// </summary>
    public class BingLayer : Layer
    {
        public enum LayerType
        {
            AerialWithLabels
        }

        public string Key { get; set; }

        public LayerType MapStyle { get; set; }
    }
}
