/*
 * Extends the shared search-layer settings with the field names an address-point layer uses for
 * each address part. Every name starts empty. The bad-field-name list treats the empty string as
 * unusable, so a part whose field name is left unset adds no condition to the where clause. Only
 * the street, house number, unit and directional names here are read by the address-point
 * where-clause builder.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search
{
    public class AddressPointSearchLayerSettings : SearchLayerSettings
    {
        public string CommentsFieldName { get; set; } = string.Empty;
        public string CommonNameFieldName { get; set; } = string.Empty;
        public string HouseNumberFieldName { get; set; } = string.Empty;

        public string HyperlinkFieldName { get; set; } = string.Empty;
        public string LSNFieldName { get; set; } = string.Empty;
        public string ParcelIDFieldName { get; set; } = string.Empty;
        public string StreetAliasFieldName { get; set; } = string.Empty;
        public string StreetNameFieldName { get; set; } = string.Empty;
        public string StreetPreDirFieldName { get; set; } = string.Empty;
        public string StreetTypeFieldName { get; set; } = string.Empty;
        public string StreetSufDirFieldName { get; set; } = string.Empty;
        public string UnitNumberFieldName { get; set; } = string.Empty;
    }
}
