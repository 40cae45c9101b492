// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// The where clause a table query filters its rows with.
    /// </summary>
    public class QueryFilter
    {
        public string WhereClause { get; set; }
    }
}
