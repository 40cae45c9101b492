/*
 * Downloads the common settings and writes them to CommonSettings.json in the settings folder,
 * creating the folder if needed. An empty download keeps an existing file.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Remote;
using System.IO;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater
{
    public class CommonSettingsUpdater : ICommonSettingsUpdater
    {
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IRemoteCommonSettingsRepository remoteCommonSettingsRepository;
        private readonly IRuntimeSettings runtimeSettings;

        public CommonSettingsUpdater(IRemoteCommonSettingsRepository remoteCommonSettingsRepository, IRuntimeSettings runtimeSettings, IFile file, IDirectory directory)
        {
            this.remoteCommonSettingsRepository = remoteCommonSettingsRepository;
            this.runtimeSettings = runtimeSettings;
            this.file = file;
            this.directory = directory;
        }

        public async Task UpdateCommonSettingsAsync()
        {
            await this.UpdateSettingsAsync();
        }

        private async Task UpdateSettingsAsync()
        {
            using (Stream settingsStream = await this.remoteCommonSettingsRepository.GetCommonSettingsAsync())
            {
                string settingsPath = this.runtimeSettings.SettingsFolder + @"\CommonSettings.json";

                // An empty download with no existing file still creates the file, and it is empty.
                if (settingsStream.Length == 0 && this.file.Exists(settingsPath))
                {
                    return;
                }

                if (!this.directory.Exists(this.runtimeSettings.SettingsFolder))
                {
                    this.directory.CreateDirectory(this.runtimeSettings.SettingsFolder);
                }

                // FileMode.Create truncates any existing file before the copy.
                using (FileStream fileStream = new FileStream(settingsPath, FileMode.Create))
                {
                    await settingsStream.CopyToAsync(fileStream);
                }
            }
        }
    }
}
