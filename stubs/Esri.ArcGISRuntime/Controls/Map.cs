// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System.Collections.ObjectModel;
using Esri.ArcGISRuntime.Layers;

namespace Esri.ArcGISRuntime.Controls
{
    /// <summary>
    /// The map a MapView shows: its layers, drawn in order (later layers on top), and the view it opens at.
    /// </summary>
    public class Map
    {
        public ObservableCollection<Layer> Layers { get; } = new ObservableCollection<Layer>();

        public ViewpointCenter InitialViewpoint { get; set; }
    }
}
