/*
 * Result row for a street intersection, rendered as 'street 1 / street 2 ~ municipality ~ county'
 * to match its four column headers.
 */
namespace DraraRia.Model.Search.Process
{
    public class IntersectionSearchResult : SearchResult
    {
        private const string FormatString = "{0} / {1} ~ {2} ~ {3}";
        private readonly string[] columnHeaders = { "Street 1", "Street 2", "Municipality", "County" };

        public IntersectionSearchResult()
        {
            // Intersections are located by a point, which is set at construction.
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
