/*
 * Lists and loads agency profiles stored as JSON files, with a generated "Default" profile always
 * present. Directory and Path in this class are the inherited wrapper properties, which member
 * lookup picks over the System.IO types.
 */
using System.Collections.Generic;
using System.IO;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;

namespace DraraRia.Repository.Local
{
    public class LocalProfileRepository : LocalJsonRepository, ILocalProfileRepository
    {
        public LocalProfileRepository(IDefaultProfileGenerator defaultProfileGenerator,
            IRuntimeSettings runtimeSettings, IFile file, IPath path, IDirectory directory)
            : base(file, path, directory)
        {
            this.defaultProfileGenerator = defaultProfileGenerator;
            this.runtimeSettings = runtimeSettings;
        }

        /// <summary>
        /// Maps profile name to file path, starting with the default profile mapped to an empty
        /// path; a file whose name without extension is already a key, such as "Default.json", is
        /// skipped. Example: Fire.json and Default.json give {"Default": "", "Fire":
        /// "&lt;folder&gt;\Fire.json"}. A missing folder is created, and the result then holds only
        /// the default.
        /// </summary>
        public IDictionary<string, string> GetAvailableProfiles(string profileFolder)
        {
            if (!Directory.Exists(profileFolder)) Directory.CreateDirectory(profileFolder);

            var profilesFileNames = Directory.GetFiles(profileFolder, ProfileFilenamePattern);
            var results = CreateResultsWithDefaultProfile();

            foreach (var profilesFileName in profilesFileNames)
                if (!results.ContainsKey(GetProfileName(profilesFileName)))
                    results.Add(GetProfileName(profilesFileName), profilesFileName);

            return results;
        }

        /// <summary>
        /// Reads from the runtime profiles folder, not from the folder given to
        /// GetAvailableProfiles; a missing file, or one that deserializes to null, falls back to a
        /// freshly generated default.
        /// </summary>
        public AgencySettings GetProfile(string profileName)
        {
            var profilePath = Path.Combine(runtimeSettings.ProfilesFolder, profileName + ".json");
            return Load<AgencySettings>(profilePath) ??
                   GenerateDefaultProfile();
        }

        /// <summary>
        /// Generates a full default profile, folder scan included, only to take its name as the
        /// key.
        /// </summary>
        private Dictionary<string, string> CreateResultsWithDefaultProfile()
        {
            var defaultProfile = GenerateDefaultProfile();
            return new Dictionary<string, string> {{defaultProfile.Name, string.Empty}};
        }

        private AgencySettings GenerateDefaultProfile()
        {
            return defaultProfileGenerator.GenerateDefaultProfile();
        }

        private string GetProfileName(string profileFileName)
        {
            var fileName = Path.GetFileName(profileFileName);
            if (Path.HasExtension(fileName)) fileName = Path.GetFileNameWithoutExtension(fileName);
            return fileName;
        }

        private const string ProfileFilenamePattern = "*.json";
        private readonly IDefaultProfileGenerator defaultProfileGenerator;
        private readonly IRuntimeSettings runtimeSettings;
    }
}
