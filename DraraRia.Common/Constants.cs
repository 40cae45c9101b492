/*
 * Holds compile-time constants shared across the application: map scale limits and named scales,
 * dialog and message texts, assembly names, settings file names, configuration key names with
 * their default folder names, and target-map file settings. The nested classes only group values
 * and hold no state or behaviour. RuntimeSettings reads the AppConfigKeys values to look up
 * configuration and to build default folders. Because every member is const, its value is copied
 * into each assembly that uses it at compile time, so a change takes effect only after those
 * assemblies are rebuilt.
 */
namespace DraraRia.Common
{
    public class Constants
    {
        /// <summary>
        /// The allowed scale range; every NamedScales value lies inside it (141 ≤ 564 and 36112 ≤
        /// 9244672).
        /// </summary>
        public const double MaximumScale = 9244672;
        public const double MinimumScale = 141;
        /// <summary>
        /// Set to the overview scale, 36112, so changing NamedScales.OverviewScale also changes
        /// this default.
        /// </summary>
        public const double DefaultScale = NamedScales.OverviewScale;
        /// <summary>
        /// This bound, 5000, sits between StreetScale (9028) and ParcelScale (2257).
        /// </summary>
        public const double AerialMinScale = 5000;
        public const double ZoomInterval = 100;
        /// <summary>
        /// Read as a regular expression, a bracket opening with ^ is a negated class: it matches
        /// any single character not listed. The list holds uppercase A–Z, digits, space and some
        /// punctuation, so lowercase letters and most other symbols match.
        /// </summary>
        public const string ValidSearchBoxCharacters = "[^A-Z0-9-@/,#|* ]";
        public const double DefaultLabelTextSize = 18;
        /// <summary>
        /// A wildcard pattern: the '*' matches any name, so only file names ending in .geodatabase
        /// qualify.
        /// </summary>
        public const string GeoDatabaseFileFilter = "*.geodatabase";

        /// <summary>
        /// Application-wide texts and names: the window title, help and about texts, the settings
        /// program's file name, the update feed address, and the exit, license and download
        /// prompts.
        /// </summary>
        public class Application
        {
            public const string ApplicationTitle = "GarteNor.NET";
            public const string HelpMessage = "This is the help message for GarteNor.Net";
            public const string AboutMessage = "GarteNor is developed and maintained by Northwind Mapping... If you have questions, send an email to info@northwindmapping.example";
            public const string SettingsFormExeName = "SettingsPickerForm.exe";
            public const string ProgramUpdateUrl =
                "https://mapstorage.example/gisdata/app/app_autoupdater.xml";

            public const string ConfirmExitMessage = "Are you sure you want to exit?";
            public const string ConfirmExitCaption = "Exit GarteNor?";
            public const string InvalidLicenseMessage = "The specified license key is invalid.  Please contact support.";
            public const string InvalidLicenseCaption = "License Invalid";

            public const string DownloadCompleteCaption = "GIS Download Complete";
            public const string DownloadCompleteMessage =
                "All GIS Files downloaded.  Click OK to restart GarteNor.";
        }

        /// <summary>
        /// Assembly names kept as plain strings; the main assembly is the only one of the five
        /// without the DraraRia prefix.
        /// </summary>
        public class AssemblyNames
        {
            public const string MainAssemblyName = "GarteNor";
            public const string ModelsAssemblyName = "DraraRia.Model";
            public const string ViewModelsAssemblyName = "DraraRia.ViewModel";
            public const string RepositoryAssemblyName = "DraraRia.Repository";
            public const string CommonAssemblyName = "DraraRia.Common";
        }

        public class CreateProfileDialog
        {
            public const string DialogTitle = "Create New Profile";
            public const string ProfileNameLabel = "Profile Name:";
        }

        public class Dialog
        {
            public const string Ok = "_Ok";
            public const string Cancel = "_Cancel";
        }

        public class EditProfileDialog
        {
            /// <summary>
            /// One placeholder for the profile name, e.g. "Default" gives "Edit Profile: Default".
            /// </summary>
            public const string DialogTitleFormat = "Edit Profile: {0}";
        }

        public class GisPathsDialog
        {
            public const string AddPathDialogTitle = "Select a Folder to Add";
        }

        /// <summary>
        /// Named stops from coarse to fine; each is about a quarter of the one before (36112 / 4 =
        /// 9028, 9028 / 4 = 2257, 2257 / 4 ≈ 564).
        /// </summary>
        public class NamedScales
        {
            public const double OverviewScale = 36112;
            public const double StreetScale = 9028;
            public const double ParcelScale = 2257;
            public const double BuildingScale = 564;
        }

        public class Profile
        {
            public const string DefaultProfileName = "Default";
        }

        public class Resources
        {
            /// <summary>
            /// Prefix of embedded resource names; a settings file name is appended to it, e.g.
            /// "GarteNor.Settings.Defaults.GeneralSettings.json".
            /// </summary>
            public const string DefaultSettingsResourcePath = "GarteNor.Settings.Defaults.";
        }

        public class SearchResultsDialog
        {
            public const string DialogTitle = "Search Results";
            /// <summary>
            /// Two placeholders, the number shown and then the total found, e.g. 10 and 37 give
            /// "Showing Top 10 of 37 Results Found".
            /// </summary>
            public const string ErrorMessageFormat = 
                "Showing Top {0} of {1} Results Found";
            public const int ItemsPerPage = 10;
            /// <summary>
            /// Placeholders are the current page and the page count, e.g. "Page 2 of 4".
            /// </summary>
            public const string PageNumberTextFormat = "Page {0} of {1}";
            public const string ResultCountFormat = "{0} Results Found:";
        }

        public class SelectProfileDialog
        {
            public const string DialogTitle = "Select Profile";
            public const string ListCaption = "Select a Profile to Edit";
            public const string NewProfileButtonContent = "New Profile";
        }

        public class CacheUpdatedCompletedDialog
        {
            public const string StatusMessage = "Updated Mapping Files have been downloaded, Restart GarteNor to apply updates...";
            public const string DialogTitle = "Mapping Files Updated - Restart?";
        }

        public class SettingsDialog
        {
            public const string DialogTitle = "Application Settings";
        }

        /// <summary>
        /// Bare file names with no folder part, so a folder or resource prefix has to be joined on
        /// before use.
        /// </summary>
        public class SettingsFileNames
        {
            public const string AddressPointSearchLayer = "AddressSearchLayerSettings.json";
            public const string General = "GeneralSettings.json";
            public const string GisData = "GisDataSettings.json";
            public const string IntersectionSearchLayer = "IntersectionSearchLayerSettings.json";
            public const string CommonSettings = "CommonSettings.json";
            public const string Search = "SearchSettings.json";
            public const string TargetMapPaths = "TargetMapPaths.json";
        }

        /// <summary>
        /// DefaultAgencyId is the same word the error texts name for demo mode; DefaultProfileId
        /// equals Profile.DefaultProfileName.
        /// </summary>
        public class AgencyId
        {
            public const string DefaultAgencyId = "DEMO";
            public const string DefaultProfileId = "Default";
        }

        /// <summary>
        /// Two kinds of value live here: names of configuration keys, such as those RuntimeSettings
        /// passes to GetValue, and the Default*FolderName values, which are folder names joined to
        /// the entry assembly's directory when a folder key returns null. LabelPropertiesCacheKey
        /// and DefaultLabelPropertiesFolderName hold the same text.
        /// </summary>
        public class AppConfigKeys
        {
            public const string AgencyIdKey = "AgencyId";
            public const string DisableAutomaticProgramUpdatesKey = "DisableAutomaticProgramUpdates";
            public const string AgencySettingsEndpointKey = "AgencySettingsEndpoint";
            public const string DefaultGisCacheFolderName = "GisCache";
            public const string DefaultGisDataFolderName = "GisData";
            public const string DefaultLabelPropertiesFolderName = "LabelPropertiesCache";
            public const string GisCachePathKey = "GisCacheFolder";
            public const string GisDataEndpointKey = "GisDataEndpoint";
            public const string GisDataPathKey = "GisDataFolder";
            public const string GisDataStorageAccountUrlKey = "GisDataStorageAccountUrl";
            public const string CommonNameDataFileKey = "CommonNameDataFile";
            public const string DisableAutomaticGisUpdatesKey = "DisableAutomaticGISUpdates";
            public const string LabelPropertiesCacheKey = "LabelPropertiesCache";
            public const string ProfileIdKey = "ProfileId";
            public const string ProfilePathsKey = "ProfilesPath";
            public const string SettingsPathKey = "SettingsPath";
            public const string StreetTypesKey = "StreetTypes";
            public const string DefaultProfileFolderName = "Profiles";
            public const string DefaultSettingsFolderName = "Settings";
        }

        /// <summary>
        /// Startup and loading error texts; several hold "\n\n" to put a blank line between
        /// paragraphs.
        /// </summary>
        public class Error
        {
            public const string AgencyIdBlankMessage = 
                "The AgencyId setting is currently blank.  \n\n" +
                "If you have an AgencyId from support, you can enter it on the next screen.  \n\n" +
                "If not, please obtain an AgencyId setting from support@northwindmapping.example, " +
                "or use the word DEMO to run GarteNor in Demo mode";
            /// <summary>
            /// Ends with ": " so any text joined onto the end reads after the colon.
            /// </summary>
            public const string ArcGisInitializationErrorMessage = "Unable to initialize the ArcGIS Runtime with the Client ID provided: ";

            public const string DemoModeSpecified =
                "GarteNor is currently set to run in DEMO mode.\n\n" +
                "To exit DEMO mode, run the SettingsPickerForm.exe file in the GarteNor directory (usually C:\\GarteNor\\).";

            public const string EnteringDemoMode = "The AgencyId setting is currently blank.  Starting GarteNor in DEMO mode";
            /// <summary>
            /// One placeholder, {0}, placed right after the words "remote profile".
            /// </summary>
            public const string MissingAgencyProfileMessage = 
                "The remote profile:  {0}   does not exist or is not active.\n\n" +
                "If you feel this is an error, please contact support at   support@northwindmapping.example\n\n" +
                "You can also specify a new AgencyId or ProfileId in the window that appears after you click Ok...";
                    

            /// <summary>
            /// One placeholder, {0}, placed right after "current profile:".
            /// </summary>
            public const string NoGisDataFilesInProfileMessage =
                "The current profile: {0} does not have any associated GIS data files.\n\n" +
                "Please contact support at  support@northwindmapping.example  and notify them of this error.\n\n" +
                "GarteNor will now exit";

            public const string StartupErrorCaption = "Unable to launch GarteNor";
            public const string ErrorLoadingGeodatabaseMessage =
                "There was an error loading at least one of the mapping files... " +
                "After clicking OK in this windows, please Exit and Restart GarteNor to re-download the affected files...";

        }

        /// <summary>
        /// Settings for target-map files: '~' as a delimiter and the name of a file listing files
        /// to ignore; both file-name fields hold the same text.
        /// </summary>
        public class TargetMaps
        {
            public const char Delimiter = '~';
            public const string ExcludeFileName = "FilesToIgnore.txt";
            public const string IgnoreFileSuffix = "FilesToIgnore.txt";
        }

        /// <summary>
        /// Paging values match SearchResultsDialog: 10 items per page and the same page and count
        /// formats.
        /// </summary>
        public class TargetMapsDialog
        {
            public const string AddPathDialogTitle = "Select a Folder to Add";
            public const string DialogTitle = "Target Maps";
            public const int ItemsPerPage = 10;
            public const string PageNumberTextFormat = "Page {0} of {1}";
            public const string ResultCountFormat = "{0} Results Found:";
        }
    }
}
