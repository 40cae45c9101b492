/*
 * Reads every runtime setting once, in the constructor, from IAppConfigRepository and exposes the
 * values as read-only properties behind IRuntimeSettings. A folder setting falls back to a default
 * folder under the entry assembly's directory when its key returns null. The two update switches
 * are parsed from yes/no style text, the agency and profile ids are trimmed, and street types are
 * split on commas. The constructor's order matters: the path wrapper and the entry assembly
 * directory must be set before the folders load, since the fallback paths are built from them.
 */
using System;
using System.Linq;
using DraraRia.Common.CustomAttributes;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.Common
{
    [IocSingleton(ImplementingType = typeof(RuntimeSettings))]
    public interface IRuntimeSettings
    {
        string AgencyId { get; }
        string ProfileId { get; }
        string AgencySettingsEndpoint { get; }
        string DefaultFolderRoot { get; }
        bool DisableAutomaticProgramUpdates { get; }
        bool DisableAutomaticGisUpdates { get; }

        /// <summary>
        /// The five folder properties marked ApplicationFolder are exactly the ones
        /// LoadFoldersFromAppConfig fills.
        /// </summary>
        [ApplicationFolder]
        string GisCacheFolder { get; }

        string GisDataStorageAccountUrl { get; }
        string GisDataEndpoint { get; }

        [ApplicationFolder]
        string GisDataFolder { get; }

        [ApplicationFolder]
        string LabelPropertiesCacheFolder { get; }

        [ApplicationFolder]
        string ProfilesFolder { get; }

        [ApplicationFolder]
        string SettingsFolder { get; }

        string[] StreetTypes { get; }
    }

    public class RuntimeSettings : IRuntimeSettings
    {
        private readonly IAppConfigRepository appConfigRepository;
        private readonly IPath path;

        public RuntimeSettings(IAppConfigRepository appConfigRepository, IAssembly assembly, IPath path)
        {
            this.appConfigRepository = appConfigRepository;
            this.path = path;

            // Must run after path is assigned and before LoadFoldersFromAppConfig, whose fallbacks
            // combine this directory with the default folder names.
            EntryAssemblyLocation = GetEntryAssemblyLocation(assembly);

            LoadFoldersFromAppConfig();
            LoadStorageAccountUrlFromAppConfig();
            LoadEndpointsFromAppConfig();
            LoadStreetTypesFromAppConfig();
            LoadDisableAutomaticUpdatersFromAppConfig();
            LoadAgencyIdFromAppConfig();
            LoadProfileIdFromAppConfig();
        }

        public string AgencyId { get; private set; }

        public string ProfileId { get; private set; }

        public string AgencySettingsEndpoint { get; private set; }

        /// <summary>
        /// The entry assembly's directory, not its file path.
        /// </summary>
        public string DefaultFolderRoot => EntryAssemblyLocation;

        public bool DisableAutomaticGisUpdates { get; private set; }
        public bool DisableAutomaticProgramUpdates { get; private set; }

        public string GisCacheFolder { get; private set; }
        public string GisDataEndpoint { get; private set; }
        public string GisDataFolder { get; private set; }
        public string GisDataStorageAccountUrl { get; private set; }

        public string LabelPropertiesCacheFolder { get; private set; }
        public string ProfilesFolder { get; private set; }
        public string SettingsFolder { get; private set; }

        public string[] StreetTypes { get; private set; }

        private string EntryAssemblyLocation { get; }

        private string GetDefaultLocation(string folderKey)
        {
            return path.Combine(EntryAssemblyLocation, folderKey);
        }

        /// <summary>
        /// Example: "C:\App\Main.exe" becomes "C:\App".
        /// </summary>
        private string GetEntryAssemblyLocation(IAssembly assembly)
        {
            string location = assembly.GetEntryAssemblyLocation();
            location = path.GetDirectoryName(location);
            return location;
        }

        private string GetFolderFromAppConfig(string folderKey, string defaultFolderName)
        {
            // Only a null value falls back to the default; an empty string is kept as it is.
            // Example: with no GisDataFolder key and the exe in C:\GarteNor, the result is
            // C:\GarteNor\GisData.
            return appConfigRepository.GetValue(folderKey) ?? GetDefaultLocation(defaultFolderName);
        }

        private void LoadAgencyIdFromAppConfig()
        {
            // The ?. keeps a missing key as null; otherwise surrounding whitespace is removed, so
            // " DEMO " becomes "DEMO" and an all-space value becomes empty.
            AgencyId = appConfigRepository.GetValue(Constants.AppConfigKeys.AgencyIdKey)?.Trim();
        }

        private void LoadProfileIdFromAppConfig()
        {
            ProfileId = appConfigRepository.GetValue(Constants.AppConfigKeys.ProfileIdKey)?.Trim();
        }

        private void LoadDisableAutomaticUpdatersFromAppConfig()
        {
            // Values are upper-cased before the lookup, so "yes" and "True" disable updates; a
            // missing key (null), "on", or " true" with a leading space leaves updates enabled.
            var truthyValues = new[] {"TRUE","T","YES","Y","1"};
            DisableAutomaticProgramUpdates = truthyValues.Contains(appConfigRepository.GetValue(Constants.AppConfigKeys.DisableAutomaticProgramUpdatesKey)?.ToUpper());
            DisableAutomaticGisUpdates = truthyValues.Contains(appConfigRepository.GetValue(Constants.AppConfigKeys.DisableAutomaticGisUpdatesKey)?.ToUpper());
        }

        private void LoadEndpointsFromAppConfig()
        {
            // Stored as read, with null for a missing key and no trimming.
            GisDataEndpoint = appConfigRepository.GetValue(Constants.AppConfigKeys.GisDataEndpointKey);
            AgencySettingsEndpoint = appConfigRepository.GetValue(Constants.AppConfigKeys.AgencySettingsEndpointKey);
        }

        private void LoadFoldersFromAppConfig()
        {
            // Fallback folder names come from AppConfigKeys: Profiles, Settings, GisData, GisCache
            // and LabelPropertiesCache.
            ProfilesFolder = GetFolderFromAppConfig(Constants.AppConfigKeys.ProfilePathsKey, Constants.AppConfigKeys.DefaultProfileFolderName);
            SettingsFolder = GetFolderFromAppConfig(Constants.AppConfigKeys.SettingsPathKey, Constants.AppConfigKeys.DefaultSettingsFolderName);
            GisDataFolder = GetFolderFromAppConfig(Constants.AppConfigKeys.GisDataPathKey, Constants.AppConfigKeys.DefaultGisDataFolderName);
            GisCacheFolder = GetFolderFromAppConfig(Constants.AppConfigKeys.GisCachePathKey, Constants.AppConfigKeys.DefaultGisCacheFolderName);
            LabelPropertiesCacheFolder = GetFolderFromAppConfig(Constants.AppConfigKeys.LabelPropertiesCacheKey,Constants.AppConfigKeys.DefaultLabelPropertiesFolderName);
        }

        private void LoadStorageAccountUrlFromAppConfig()
        {
            GisDataStorageAccountUrl = appConfigRepository.GetValue(Constants.AppConfigKeys.GisDataStorageAccountUrlKey);
        }
        private void LoadStreetTypesFromAppConfig()
        {
            // The key must be present: unlike the other reads there is no ?., so a null value
            // throws inside the constructor. Entries are not trimmed, so "ST, AVE" gives "ST" and
            // " AVE", and an empty value gives one empty entry.
            StreetTypes = appConfigRepository.GetValue(Constants.AppConfigKeys.StreetTypesKey).Split(',');
        }
    }
}
