// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// Base of every map layer: the values the map draws it with. The stand-in draws nothing.
    /// </summary>
    public abstract class Layer
    {
        public string ID { get; set; }

        public string DisplayName { get; set; }

        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// 0 (transparent) to 1 (opaque).
        /// </summary>
        public double Opacity { get; set; } = 1;

        /// <summary>
        /// The layer is not drawn at scales smaller than this (zoomed further out); 0 means no limit.
        /// </summary>
        public double MinScale { get; set; }
    }
}
