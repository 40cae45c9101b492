/*
 * Binds the intersection search layer settings to the UI through pass-through properties over
 * Data, the settings object held by the JSON settings base class. Each setter stores its value and
 * raises PropertyChanged for its own property. Values are written to Data immediately and are
 * persisted through the inherited Save that SettingsViewModel calls.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Settings;
using DraraRia.Model.Search;

namespace DraraRia.ViewModel.Settings.SearchLayer
{
    public class IntersectionSearchLayerSettingsViewModel : JsonSettingsViewModel<IntersectionSearchLayerSettings>, IIntersectionSearchLayerSettingsViewModel
    {
        /// <summary>
        /// The verbatim literal is the same as a plain string here. It must still match the file
        /// name SettingsViewModel loads this settings type from.
        /// </summary>
        public IntersectionSearchLayerSettingsViewModel(IntersectionSearchLayerSettings settings, IJsonSettingsRepository jsonSettingsRepository,
            IRuntimeSettings runtimeSettings, IPath path)
            : base(@"IntersectionSearchLayerSettings.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
        }


        /// <summary>
        /// Setters neither validate nor compare with the current value, so null or empty names are
        /// stored as given and re-assigning the same value still raises PropertyChanged.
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
                // The expression form lets MvvmLight take the property name from the lambda, so
                // the notification follows any rename of the property.
                RaisePropertyChanged(() => CountyFieldName);
            }
        }

        /// <summary>
        /// The numbered properties come in pairs (LSN1/LSN2, StreetName1/StreetName2,
        /// StreetPreDir1/StreetPreDir2). Each member of a pair maps to its own Data member, so
        /// setting one never changes the other.
        /// </summary>
        public string LSN1FieldName
        {
            get
            {
                return Data.LSN1FieldName;
            }
            set
            {
                Data.LSN1FieldName = value;
                RaisePropertyChanged(() => LSN1FieldName);
            }
        }

        public string LSN2FieldName
        {
            get
            {
                return Data.LSN2FieldName;
            }
            set
            {
                Data.LSN2FieldName = value;
                RaisePropertyChanged(() => LSN2FieldName);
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

        public string StreetName1FieldName
        {
            get
            {
                return Data.StreetName1FieldName;
            }
            set
            {
                Data.StreetName1FieldName = value;
                RaisePropertyChanged(() => StreetName1FieldName);
            }
        }

        public string StreetName2FieldName
        {
            get
            {
                return Data.StreetName2FieldName;
            }
            set
            {
                Data.StreetName2FieldName = value;
                RaisePropertyChanged(() => StreetName2FieldName);
            }
        }

        /// <summary>
        /// StreetNameWildcard has no numbered counterpart and lacks the FieldName suffix, but it is
        /// stored and notified like the others.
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

        public string StreetPreDir1FieldName
        {
            get
            {
                return Data.StreetPreDir1FieldName;
            }
            set
            {
                Data.StreetPreDir1FieldName = value;
                RaisePropertyChanged(() => StreetPreDir1FieldName);
            }
        }

        public string StreetPreDir2FieldName
        {
            get
            {
                return Data.StreetPreDir2FieldName;
            }
            set
            {
                Data.StreetPreDir2FieldName = value;
                RaisePropertyChanged(() => StreetPreDir2FieldName);
            }
        }

        /// <summary>
        /// Getters do no defaulting, so an unset value reads back as whatever Data currently holds,
        /// including null.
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
