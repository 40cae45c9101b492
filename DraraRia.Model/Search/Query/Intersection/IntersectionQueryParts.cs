/*
 * Carries the two streets' names and leading directionals on top of the shared area filters. Each
 * starts empty rather than null, since the where-clause builder calls Replace on the street names
 * directly.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.Intersection
{
    public class IntersectionQueryParts : QueryPartsBase, IIntersectionQueryParts
    {
        public string StreetName1 { get;  set; } = string.Empty;
        public string StreetName2 { get;  set; } = string.Empty;
        public string StreetPreDir1 { get;  set; } = string.Empty;
        public string StreetPreDir2 { get;  set; } = string.Empty;
    }
}
