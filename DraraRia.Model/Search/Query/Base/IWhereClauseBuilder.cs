/*
 * Builds the filter text for one layer from parsed query parts; the constraints tie the layer,
 * settings and parts types together, and the searches skip any layer whose clause is empty.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Query.Base
{
    public interface IWhereClauseBuilder<TSearchLayer, TSearchLayerSettings, TQueryParts>
        where TSearchLayer : ISearchLayer<TSearchLayerSettings>
            where TSearchLayerSettings : SearchLayerSettings where TQueryParts : IQueryParts
    {
        string BuildWhereClause(TSearchLayer searchLayer, TQueryParts queryParts);
    }
}
