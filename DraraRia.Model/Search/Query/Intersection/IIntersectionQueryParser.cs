using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.Intersection
{
    /// <summary>
    /// Splits a "street / cross street" query into parts for the where clause builder.
    /// </summary>
    public interface IIntersectionQueryParser : IQueryParser<IntersectionQueryParts>
    {
    }
}
