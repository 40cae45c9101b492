/*
 * Refreshes the agency profile and then the agency settings files from the remote repository. The
 * profile is written as AgencyId.ProfileId.json in the profiles folder, so "A1" and "P2" give
 * A1.P2.json. An empty remote profile keeps an existing local file; otherwise it is replaced by a
 * generated default profile. Each settings entry maps a key to a file name and the value to its
 * text. Keys whose path would resolve outside the settings folder are skipped.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;
using DraraRia.Repository.Remote;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater
{
    public class AgencySettingsUpdater : IAgencySettingsUpdater
    {
        private readonly IDefaultProfileGenerator defaultProfileGenerator;
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IJsonSettingsRepository jsonSettingsRepository;
        private readonly IRemoteAgencySettingsRepository remoteRepository;
        private readonly IRuntimeSettings runtimeSettings;

        public AgencySettingsUpdater(IJsonSettingsRepository jsonSettingsRepository, IRemoteAgencySettingsRepository remoteRepository, IDefaultProfileGenerator defaultProfileGenerator, IRuntimeSettings runtimeSettings, IFile file, IDirectory directory)
        {
            this.jsonSettingsRepository = jsonSettingsRepository;
            this.remoteRepository = remoteRepository;
            this.defaultProfileGenerator = defaultProfileGenerator;
            this.runtimeSettings = runtimeSettings;
            this.file = file;
            this.directory = directory;
        }

        public async Task UpdateAgencySettingsAsync()
        {
            await this.UpdateProfileAsync();

            await this.UpdateSettingsAsync();
        }

        private async Task<Stream> GetRemoteProfileStreamAsync()
        {
            return await this.remoteRepository.GetAgencyProfileAsync(this.runtimeSettings.AgencyId, this.runtimeSettings.ProfileId);
        }

        private void LoadDefaultSettings(Stream stream)
        {
            AgencySettings defaultSettings = this.defaultProfileGenerator.GenerateDefaultProfile();

            // leaveOpen keeps the remote stream usable after the writers are disposed, because
            // UpdateProfileAsync still copies from it.
            var writer = new StreamWriter(stream, Encoding.UTF8, 1024, leaveOpen: true);

            using (JsonTextWriter jsonWriter = new JsonTextWriter(writer))
            {
                JsonSerializer serializer = new JsonSerializer();

                // The serializer writes straight to the StreamWriter. Flushing the JSON writer
                // flushes that underlying writer, and the seek lets the later copy read from the
                // start.
                serializer.Serialize(writer, defaultSettings);

                jsonWriter.Flush();

                stream.Seek(0, SeekOrigin.Begin);
            }
        }

        private GeneralSettings LoadGeneralSettings()
        {
            return this.jsonSettingsRepository.Load<GeneralSettings>("GeneralSettings.json");
        }

        private async Task UpdateProfileAsync()
        {
            using (Stream settingsStream = await this.GetRemoteProfileStreamAsync())
            {
                string profilePath = this.runtimeSettings.ProfilesFolder + @"\" + this.runtimeSettings.AgencyId + "." + this.runtimeSettings.ProfileId + ".json";

                // With an empty download and no local profile, the default profile is written into
                // this same stream, so it must be writable and seekable.
                if (settingsStream.Length == 0)
                {
                    if (this.file.Exists(profilePath))
                    {
                        return;
                    }

                    this.LoadDefaultSettings(settingsStream);
                }

                if (!this.directory.Exists(this.runtimeSettings.ProfilesFolder))
                {
                    this.directory.CreateDirectory(this.runtimeSettings.ProfilesFolder);
                }

                // FileMode.Create overwrites any existing profile file.
                using (FileStream fileStream = new FileStream(profilePath, FileMode.Create))
                {
                    await settingsStream.CopyToAsync(fileStream);
                }
            }
        }

        private async Task UpdateSettingsAsync()
        {
            this.WriteSettingsToDisk(await this.remoteRepository.GetAgencySettingsAsync(this.runtimeSettings.AgencyId));
        }

        private void WriteSettingsToDisk(Dictionary<string, string> searchLayerSettingsList)
        {
            foreach (string key in searchLayerSettingsList.Keys)
            {
                string filePath = this.runtimeSettings.SettingsFolder + @"\" + key + ".json";

                // Prevents keys such as "..\x" from writing outside the settings folder.
                if (!IsInsideFolder(this.runtimeSettings.SettingsFolder, filePath))
                {
                    continue;
                }

                this.file.WriteAllText(filePath, searchLayerSettingsList[key]);
            }
        }

        private static bool IsInsideFolder(string folder, string filePath)
        {
            // The trailing backslash keeps a sibling folder such as "Settings2" from passing the
            // prefix check. GetFullPath resolves ".." segments before the comparison.
            string folderPath = Path.GetFullPath(folder + @"\");
            string fullPath = Path.GetFullPath(filePath);

            return fullPath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
