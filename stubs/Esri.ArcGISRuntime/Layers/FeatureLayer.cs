// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using Esri.ArcGISRuntime.Data;

namespace Esri.ArcGISRuntime.Layers
{
    /// <summary>
    /// A layer that shows the features of one table.
    /// </summary>
    public class FeatureLayer : Layer
    {
        public FeatureTable FeatureTable { get; set; }

        public LabelProperties Labeling { get; set; }
    }
}
