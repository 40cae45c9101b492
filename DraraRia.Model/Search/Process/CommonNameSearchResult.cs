/*
 * Result row for a common name with three labelled columns; its text form also appends
 * DisplayField4, which CommonNameSearch fills with the GPS location when one exists.
 */
namespace DraraRia.Model.Search.Process
{
    public class CommonNameSearchResult : SearchResult
    {
        private const string FormatString = "{0} ~ {1} ~ {2} ~ {3}";
        private readonly string[] columnHeaders = { "Common Name", "Address", "City" };

        /// <summary>
        /// Joins address and city with a bare comma, so '5 Elm St' and 'Townville' give '5 Elm
        /// St,Townville'.
        /// </summary>
        public string GetAddress()
        {
            return DisplayField2 + "," + DisplayField3;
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
