/*
 * Describes the intersection search layer settings section, which can be saved and holds paired
 * street name, street predirection and LSN field names for the first and second street. It also
 * holds single county, municipality, state, zip code and object ID field names, plus a street name
 * wildcard.
 */
namespace DraraRia.ViewModel.Settings.SearchLayer
{
    public interface IIntersectionSearchLayerSettingsViewModel : ISettings
    {
        string LSN1FieldName { get; set; }

        string LSN2FieldName { get; set; }

        string StreetName1FieldName { get; set; }

        string StreetName2FieldName { get; set; }

        string StreetPreDir1FieldName { get; set; }

        string StreetPreDir2FieldName { get; set; }

        string CountyFieldName { get; set; }

        string MunicipalityFieldName { get; set; }

        string ObjectIDFieldName { get; set; }

        string StateFieldName { get; set; }

        string StreetNameWildcard { get; set; }

        string ZipCodeFieldName { get; set; }
    }
}
