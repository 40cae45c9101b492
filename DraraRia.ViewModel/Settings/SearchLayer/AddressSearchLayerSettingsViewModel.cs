/*
 * Binds the address point search layer settings to the UI. Each property passes through to the
 * matching member of Data, the settings object kept by the JSON settings base class, and every
 * setter raises PropertyChanged for its own property. The view model keeps no separate copy of the
 * values, so edits land in Data at once and are persisted when SettingsViewModel calls Save on
 * this view model.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Settings;
using GalaSoft.MvvmLight;
using DraraRia.Model.Search;

namespace DraraRia.ViewModel.Settings.SearchLayer
{
    public class AddressSearchLayerSettingsViewModel : JsonSettingsViewModel<AddressPointSearchLayerSettings>, IAddressSearchLayerSettingsViewModel
    {
        /// <summary>
        /// The file name passed to the base matches the one SettingsViewModel uses to load this
        /// settings object, so the two literals must be kept identical.
        /// </summary>
        public AddressSearchLayerSettingsViewModel(AddressPointSearchLayerSettings settings, IJsonSettingsRepository jsonSettingsRepository,
            IRuntimeSettings runtimeSettings, IPath path)
            : base("AddressSearchLayerSettings.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
        }


        /// <summary>
        /// No setter validates its value, so null, empty or misspelled field names are stored as
        /// given. No setter compares with the old value either, so assigning the same string still
        /// notifies.
        /// </summary>
        public string CommentsFieldName
        {
            get
            {
                return Data.CommentsFieldName;
            }
            set
            {
                Data.CommentsFieldName = value;
                // The lambda form of MvvmLight's RaisePropertyChanged takes the property name from
                // the expression, so renaming a property keeps its notification correct without
                // editing a string literal.
                RaisePropertyChanged(() => CommentsFieldName);
            }
        }

        public string CommonNameFieldName
        {
            get
            {
                return Data.CommonNameFieldName;
            }
            set
            {
                Data.CommonNameFieldName = value;
                RaisePropertyChanged(() => CommonNameFieldName);
            }
        }

        /// <summary>
        /// Each layer's view model writes only to its own Data. The county, municipality, state and
        /// ZIP code names set here are therefore independent of the intersection layer's.
        /// </summary>
        public string CountyFieldName
        {
            get
            {
                return Data.CountyFieldName;
            }
            set
            {
                Data.CountyFieldName = value;
                RaisePropertyChanged(() => CountyFieldName);
            }
        }

        public string HouseNumberFieldName
        {
            get
            {
                return Data.HouseNumberFieldName;
            }
            set
            {
                Data.HouseNumberFieldName = value;
                RaisePropertyChanged(() => HouseNumberFieldName);
            }
        }

        public string HyperlinkFieldName
        {
            get
            {
                return Data.HyperlinkFieldName;
            }
            set
            {
                Data.HyperlinkFieldName = value;
                RaisePropertyChanged(() => HyperlinkFieldName);
            }
        }

        public string LSNFieldName
        {
            get
            {
                return Data.LSNFieldName;
            }
            set
            {
                Data.LSNFieldName = value;
                RaisePropertyChanged(() => LSNFieldName);
            }
        }

        public string MunicipalityFieldName
        {
            get
            {
                return Data.MunicipalityFieldName;
            }
            set
            {
                Data.MunicipalityFieldName = value;
                RaisePropertyChanged(() => MunicipalityFieldName);
            }
        }

        /// <summary>
        /// Reads go through Data each time, so a value changed on Data by other code shows up on
        /// the next read, but no PropertyChanged is raised for that change.
        /// </summary>
        public string ObjectIDFieldName
        {
            get
            {
                return Data.ObjectIDFieldName;
            }
            set
            {
                Data.ObjectIDFieldName = value;
                RaisePropertyChanged(() => ObjectIDFieldName);
            }
        }

        public string ParcelIDFieldName
        {
            get
            {
                return Data.ParcelIDFieldName;
            }
            set
            {
                Data.ParcelIDFieldName = value;
                RaisePropertyChanged(() => ParcelIDFieldName);
            }
        }

        public string StateFieldName
        {
            get
            {
                return Data.StateFieldName;
            }
            set
            {
                Data.StateFieldName = value;
                RaisePropertyChanged(() => StateFieldName);
            }
        }

        public string StreetAliasFieldName
        {
            get
            {
                return Data.StreetAliasFieldName;
            }
            set
            {
                Data.StreetAliasFieldName = value;
                RaisePropertyChanged(() => StreetAliasFieldName);
            }
        }

        public string StreetNameFieldName
        {
            get
            {
                return Data.StreetNameFieldName;
            }
            set
            {
                Data.StreetNameFieldName = value;
                RaisePropertyChanged(() => StreetNameFieldName);
            }
        }

        /// <summary>
        /// StreetNameWildcard is the only member here without the FieldName suffix, yet it is
        /// stored and notified exactly like the field name properties.
        /// </summary>
        public string StreetNameWildcard
        {
            get
            {
                return Data.StreetNameWildcard;
            }
            set
            {
                Data.StreetNameWildcard = value;
                RaisePropertyChanged(() => StreetNameWildcard);
            }
        }

        public string StreetPreDirFieldName
        {
            get
            {
                return Data.StreetPreDirFieldName;
            }
            set
            {
                Data.StreetPreDirFieldName = value;
                RaisePropertyChanged(() => StreetPreDirFieldName);
            }
        }

        public string StreetTypeFieldName
        {
            get
            {
                return Data.StreetTypeFieldName;
            }
            set
            {
                Data.StreetTypeFieldName = value;
                RaisePropertyChanged(() => StreetTypeFieldName);
            }
        }

        public string StreetSufDirFieldName
        {
            get
            {
                return Data.StreetSufDirFieldName;
            }
            set
            {
                Data.StreetSufDirFieldName = value;
                RaisePropertyChanged(() => StreetSufDirFieldName);
            }
        }

        public string UnitNumberFieldName
        {
            get
            {
                return Data.UnitNumberFieldName;
            }
            set
            {
                Data.UnitNumberFieldName = value;
                RaisePropertyChanged(() => UnitNumberFieldName);
            }
        }

        /// <summary>
        /// Like every property above, the getter does no defaulting, so an unset field name reads
        /// back as whatever Data holds, possibly null.
        /// </summary>
        public string ZipCodeFieldName
        {
            get
            {
                return Data.ZipCodeFieldName;
            }
            set
            {
                Data.ZipCodeFieldName = value;
                RaisePropertyChanged(() => ZipCodeFieldName);
            }
        }
    }
}
