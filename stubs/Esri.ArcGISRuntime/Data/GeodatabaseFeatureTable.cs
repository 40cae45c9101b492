// Stand-in for the Esri ArcGIS Runtime map engine, written from this project's callers (only the members they use).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Geometry;

namespace Esri.ArcGISRuntime.Data
{
    /// <summary>
    /// One table of a geodatabase file, held as a DataTable. A feature holds every field, an empty one as null;
    /// rows with X and Y columns carry a MapPoint.
    /// </summary>
    public class GeodatabaseFeatureTable : FeatureTable
    {
        private const string XColumnName = "X";
        private const string YColumnName = "Y";
        private readonly DataTable table;

        public GeodatabaseFeatureTable(DataTable table)
        {
            this.table = table;
        }

        public string Name => table.TableName;

        public long RowCount => table.Rows.Count;

        public bool SupportsQuery => true;

        /// <summary>
        /// Returns the rows that match the filter's where clause (DataTable.Select syntax); an empty clause matches all.
        /// </summary>
        public Task<IEnumerable<Feature>> QueryAsync(QueryFilter filter)
        {
            IEnumerable<Feature> features = table.Select(filter.WhereClause).Select(ToFeature).ToList();
            return Task.FromResult(features);
        }

        private Feature ToFeature(DataRow row)
        {
            var attributes = new Dictionary<string, object>();
            foreach (DataColumn column in table.Columns)
            {
                attributes.Add(column.ColumnName, row[column] == DBNull.Value ? null : row[column]);
            }

            return new Feature(attributes, ToPoint(row));
        }

        private MapPoint ToPoint(DataRow row)
        {
            if (!table.Columns.Contains(XColumnName) || !table.Columns.Contains(YColumnName)) return null;
            if (row[XColumnName] == DBNull.Value || row[YColumnName] == DBNull.Value) return null;
            return new MapPoint(Convert.ToDouble(row[XColumnName]), Convert.ToDouble(row[YColumnName]));
        }
    }
}
