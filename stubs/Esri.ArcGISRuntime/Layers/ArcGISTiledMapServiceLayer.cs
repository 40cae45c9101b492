// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System;

namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// A tiled map service layer at a web address. The stand-in calls no server.
    /// </summary>
    public class ArcGISTiledMapServiceLayer : Layer
    {
        public ArcGISTiledMapServiceLayer(Uri serviceUri)
        {
        }
    }
}
