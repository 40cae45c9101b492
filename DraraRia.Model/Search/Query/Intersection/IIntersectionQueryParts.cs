/*
 * Adds the name and pre-direction of each of the two crossing streets to the shared location
 * filters.
 */
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.Intersection
{
    public interface IIntersectionQueryParts : IQueryParts
    {
        string StreetName1 { get; set; }
        string StreetName2 { get; set; }
        string StreetPreDir1 { get; set; }
        string StreetPreDir2 { get; set; }
    }
}
