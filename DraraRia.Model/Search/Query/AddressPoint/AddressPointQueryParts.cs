/*
 * Carries the parsed pieces of an address query on top of the shared area filters.
 */
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.AddressPoint
{
    public class AddressPointQueryParts : QueryPartsBase
    {
        /// <summary>
        /// Every part starts empty rather than null. The where-clause builder's presence checks
        /// treat empty as absent, so an unparsed part adds no condition.
        /// </summary>
        public AddressPointQueryParts()
        {
            HouseNumber = string.Empty;
            StreetPreDir = string.Empty;
            StreetName = string.Empty;
            StreetType = string.Empty;
            StreetSufDir = string.Empty;
            UnitNumber = string.Empty;
            CommonName = string.Empty;
        }

        public string CommonName { get; set; }
        public string HouseNumber { get; set; }
        public string StreetName { get; set; }
        public string StreetPreDir { get; set; }
        public string StreetType { get; set; }
        public string StreetSufDir { get; set; }
        public string UnitNumber { get; set; }
    }
}
