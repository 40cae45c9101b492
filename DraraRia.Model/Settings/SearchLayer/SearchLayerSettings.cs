/*
 * Holds the field names and wildcard shared by every search layer's settings.
 */
namespace DraraRia.Model.Settings.SearchLayer
{
    public abstract class SearchLayerSettings
    {
        /// <summary>
        /// All values start empty. An empty field name is on the bad-name list, so these filters
        /// add no condition until configured. An empty wildcard removes "*" from street names and
        /// leaves LIKE patterns with no wildcard appended.
        /// </summary>
        protected SearchLayerSettings()
        {
            CountyFieldName = string.Empty;
            MunicipalityFieldName = string.Empty;
            ObjectIDFieldName = string.Empty;
            StateFieldName = string.Empty;
            StreetNameWildcard = string.Empty;
            ZipCodeFieldName = string.Empty;
        }

        public string CountyFieldName { get; set; }
        public string MunicipalityFieldName { get; set; }
        public string ObjectIDFieldName { get; set; }
        public string StateFieldName { get; set; }
        public string StreetNameWildcard { get; set; }
        public string ZipCodeFieldName { get; set; }
    }
}
