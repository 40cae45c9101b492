/*
 * Builds the fallback profile named "Default" from two JSON settings files. Target map folders are
 * copied as listed. The GIS data files are every "*.geodatabase" file found recursively under each
 * listed GIS data folder that exists. The two steps are independent of each other.
 */
using System.Collections.Generic;
using System.IO;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.Repository.Settings;

namespace DraraRia.Repository.Local
{
    public class DefaultProfileGenerator : IDefaultProfileGenerator
    {
        public DefaultProfileGenerator(IJsonSettingsRepository jsonSettingsRepository,
            IDirectory directory)
        {
            settingsRepository = jsonSettingsRepository;
            this.directory = directory;
        }

        /// <summary>
        /// Every call reads the settings files and scans the folders again; nothing is cached.
        /// </summary>
        public AgencySettings GenerateDefaultProfile()
        {
            var result = CreateUserProfile();
            SetDefaultTargetMapPaths(result);
            SetDefaultGisDataPaths(result);
            return result;
        }

        private static AgencySettings CreateUserProfile()
        {
            return new AgencySettings
            {
                Name = "Default"
            };
        }

        /// <summary>
        /// Missing folders are skipped; results are concatenated in folder order without removing
        /// duplicates, so overlapping folders list a file more than once.
        /// </summary>
        private string[] GetGisDataFiles(GisDataSettings gisSettings)
        {
            var foundFiles = new List<string>();
            foreach (var filePath in gisSettings.GisDataPaths)
            {
                if (directory.Exists(filePath))
                {
                    var files = directory.GetFiles(filePath, "*.geodatabase",
                        SearchOption.AllDirectories);
                    foundFiles.AddRange(files);
                }
            }

            return foundFiles.ToArray();
        }

        private void SetDefaultGisDataPaths(AgencySettings result)
        {
            // Load returns default(T) when the file is missing; the profile then has no files.
            var gisSettings =
                settingsRepository.Load<GisDataSettings>(
                    "GisDataSettings.json");
            result.GisDataFiles = gisSettings == null ? new string[0] : GetGisDataFiles(gisSettings);
        }

        private void SetDefaultTargetMapPaths(AgencySettings result)
        {
            // Same rule as the GIS settings: a missing TargetMapPaths.json leaves no paths.
            var targetMapSettings =
                settingsRepository.Load<TargetMapSettings>(
                    "TargetMapPaths.json");
            // Also yields an empty array when the file loads but its TargetMapPaths is null.
            result.TargetMapPaths = targetMapSettings?.TargetMapPaths ?? new string[0];
        }

        private readonly IDirectory directory;
        private readonly IJsonSettingsRepository settingsRepository;
    }
}
