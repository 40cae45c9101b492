/*
 * Result row for an address point: four display fields shown under Address, City, Zip Code and
 * County, and joined by ' ~ ' in text form.
 */
namespace DraraRia.Model.Search.Process
{
    public class AddressPointSearchResult : SearchResult
    {
        private const string FormatString = "{0} ~ {1} ~ {2} ~ {3}";
        private readonly string[] columnHeaders = { "Address", "City", "Zip Code", "County" };

        public AddressPointSearchResult()
        {
            // Set at construction, so every address-point result reports point geometry even
            // before Geometry is assigned.
            GeometryType = "Point";
        }

        protected override string[] GetColumnHeaders()
        {
            return columnHeaders;
        }

        protected override string ToStringInternal()
        {
            return string.Format(FormatString, DisplayField1, DisplayField2, DisplayField3, DisplayField4);
        }
    }
}
