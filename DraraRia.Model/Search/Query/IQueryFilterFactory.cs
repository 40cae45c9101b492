/*
 * Factory-marked source of QueryFilter instances, used by AddressPointSearch to query layer
 * tables.
 */
using Esri.ArcGISRuntime.Data;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.Model.Search.Query
{
    [IocFactory]
    public interface IQueryFilterFactory
    {
        QueryFilter Create();
    }
}
