using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.Intersection
{
    /// <summary>
    /// Builds the where clause for one intersection layer from a parsed intersection query.
    /// </summary>
    public interface IIntersectionWhereClauseBuilder
        : IWhereClauseBuilder<IIntersectionSearchLayer, IntersectionSearchLayerSettings, IntersectionQueryParts>
    {
    }
}
