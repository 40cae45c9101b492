/*
 * Assembles the settings the running profile needs, all at construction: it loads the profile
 * named "AgencyId.ProfileId", then the search settings, then the target map path list. That list
 * merges the paths from TargetMapPaths.json with the profile's own paths after rooting relative
 * ones. Values do not change once built.
 */
using System.Collections.Generic;
using System.Linq;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.Repository.Local;

namespace DraraRia.Repository.Settings
{
    public class ApplicationSettings : IApplicationSettings
    {
        /// <summary>
        /// Static, so it is shared by every instance and replaced by each new construction;
        /// CurrentProfile returns whichever profile was loaded last.
        /// </summary>
        private static AgencySettings profile;
        private readonly IPath path;
        private readonly IRuntimeSettings runtimeSettings;

        public ApplicationSettings(IJsonSettingsRepository jsonSettingsRepository, ILocalProfileRepository localProfileRepository,
            IPath path, IRuntimeSettings runtimeSettings)
        {
            this.path = path;
            this.runtimeSettings = runtimeSettings;
            // Must be assigned before LoadTargetMapSettings runs, because that method reads
            // profile.TargetMapPaths.
            profile = localProfileRepository.GetProfile($"{runtimeSettings.AgencyId}.{runtimeSettings.ProfileId}");

            GisDataFiles = profile.GisDataFiles;
            SearchSettings = jsonSettingsRepository.Load<SearchSettings>("SearchSettings.json");
            TargetMapSettings = LoadTargetMapSettings(jsonSettingsRepository);
        }

        public AgencySettings CurrentProfile
        {
            get { return profile; }
        }

        public string[] GisDataFiles { get; }

        public SearchSettings SearchSettings { get; }

        public TargetMapSettings TargetMapSettings { get; }

        private string GetRootedPath(string input)
        {
            if (path.IsPathRooted(input))
                return input;
            // A relative path such as "Maps" becomes DefaultFolderRoot joined with "Maps"; rooted
            // paths pass through unchanged.
            return path.Combine(runtimeSettings.DefaultFolderRoot, input);
        }

        private TargetMapSettings LoadTargetMapSettings(IJsonSettingsRepository repository)
        {
            var targetMapSettings = repository.Load<TargetMapSettings>("TargetMapPaths.json");

            var mapPaths = new List<string>(targetMapSettings.TargetMapPaths.Select(GetRootedPath));
            mapPaths.AddRange(profile.TargetMapPaths.Select(GetRootedPath));
            // Distinct keeps the first occurrence using exact string equality, so paths from the
            // file come before profile paths, and duplicates that differ only in case both remain.
            targetMapSettings.TargetMapPaths = mapPaths.Distinct().ToArray();
            return targetMapSettings;
        }
    }
}
