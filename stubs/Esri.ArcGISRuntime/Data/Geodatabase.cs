// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// A geodatabase file. The stand-in reads a DataSet XML file written with its schema
    /// (DataSet.WriteXml(path, XmlWriteMode.WriteSchema)); each DataTable becomes a feature table.
    /// Any other file throws on open.
    /// </summary>
    public class Geodatabase
    {
        private Geodatabase(DataSet dataSet)
        {
            FeatureTables = dataSet.Tables.Cast<DataTable>().Select(t => new GeodatabaseFeatureTable(t)).ToList();
        }

        public IEnumerable<GeodatabaseFeatureTable> FeatureTables { get; }

        public static Task<Geodatabase> OpenAsync(string path)
        {
            var dataSet = new DataSet();
            dataSet.ReadXml(path, XmlReadMode.ReadSchema);
            return Task.FromResult(new Geodatabase(dataSet));
        }
    }
}
