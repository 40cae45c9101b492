/*
 * Base for one search hit, carrying display, sort and additional text fields, a hyperlink, a
 * geometry and type labels. Subclasses supply the column headers and the text form, and ToString
 * and DisplayColumnHeaders forward to them.
 */
using Esri.ArcGISRuntime.Geometry;

namespace DraraRia.Model
{
    public abstract class SearchResult
    {
        /// <summary>
        /// All text fields except GeometryType start as empty strings, so display and sorting see
        /// "" rather than null. GeometryType is not set here and starts null, and Geometry stays
        /// null until a result fills it.
        /// </summary>
        protected SearchResult()
        {
            DisplayField1 = "";
            DisplayField2 = "";
            DisplayField3 = "";
            DisplayField4 = "";
            SortField1 = "";
            SortField2 = "";
            SortField3 = "";
            SortField4 = "";
            SortField5 = "";
            SortField6 = "";
            AdditionalField1 = "";
            AdditionalField2 = "";
            AdditionalField3 = "";
            Hyperlink = "";
            Geometry = null;
            SearchResultType = "";
        }

        /// <summary>
        /// Calls GetColumnHeaders on every read; the array is not cached.
        /// </summary>
        public string[] DisplayColumnHeaders => GetColumnHeaders();

        public string AdditionalField1 { get; set; }
        public string AdditionalField2 { get; set; }
        public string AdditionalField3 { get; set; }
        public string DisplayField1 { get; set; }
        public string DisplayField2 { get; set; }
        public string DisplayField3 { get; set; }
        public string DisplayField4 { get; set; }

        public Geometry Geometry { get; set; }
        public string GeometryType { get; set; }
        public string SortField1 { get; set; }
        public string SortField2 { get; set; }
        public string SortField3 { get; set; }
        public string SortField4 { get; set; }
        public string SortField5 { get; set; }
        public string SortField6 { get; set; }
        public string Hyperlink { get; set; }
        public string SearchResultType { get; set; }

        protected abstract string[] GetColumnHeaders();

        public override string ToString()
        {
            return ToStringInternal();
        }

        protected abstract string ToStringInternal();
    }
}
