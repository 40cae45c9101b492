// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System.Collections.Generic;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// One row of a feature table: its field values by field name and its shape.
    /// </summary>
    public class Feature
    {
        public Feature(IDictionary<string, object> attributes, Geometry.Geometry geometry)
        {
            Attributes = attributes;
            Geometry = geometry;
        }

        public IDictionary<string, object> Attributes { get; }

        public Geometry.Geometry Geometry { get; }
    }
}
