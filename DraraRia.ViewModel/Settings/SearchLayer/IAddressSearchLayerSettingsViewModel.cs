/*
 * Describes the address search layer settings section, which can be saved and holds one string per
 * layer field name. These cover house number, street name parts and aliases, unit, municipality,
 * county, state, zip code, parcel ID, LSN, object ID, common name, hyperlink and comments. It also
 * holds a street name wildcard string that is not a field name.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;

namespace DraraRia.ViewModel.Settings.SearchLayer
{
    public interface IAddressSearchLayerSettingsViewModel : IViewModel, INotifyPropertyChanged, ISettings
    {
        string CommentsFieldName { get; set; }

        string CommonNameFieldName { get; set; }

        string CountyFieldName { get; set; }

        string HouseNumberFieldName { get; set; }

        string HyperlinkFieldName { get; set; }

        string LSNFieldName { get; set; }

        string MunicipalityFieldName { get; set; }

        string ObjectIDFieldName { get; set; }

        string ParcelIDFieldName { get; set; }

        string StateFieldName { get; set; }

        string StreetAliasFieldName { get; set; }

        string StreetNameFieldName { get; set; }

        string StreetNameWildcard { get; set; }

        string StreetPreDirFieldName { get; set; }

        string StreetTypeFieldName { get; set; }

        string StreetSufDirFieldName { get; set; }

        string UnitNumberFieldName { get; set; }

        string ZipCodeFieldName { get; set; }
    }
}
