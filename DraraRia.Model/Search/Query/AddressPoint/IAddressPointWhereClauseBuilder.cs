using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.AddressPoint
{
    /// <summary>
    /// Builds the where clause for one address point layer from a parsed address query.
    /// </summary>
    public interface IAddressPointWhereClauseBuilder
        : IWhereClauseBuilder<IAddressPointSearchLayer, AddressPointSearchLayerSettings, AddressPointQueryParts>
    {
    }
}
