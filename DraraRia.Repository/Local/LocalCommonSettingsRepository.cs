/*
 * Loads CommonSettings.json from the runtime settings folder through the inherited JSON loader,
 * giving null when the file is absent.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.Settings;

namespace DraraRia.Repository.Local
{
    public class LocalCommonSettingsRepository : LocalJsonRepository, ILocalCommonSettingsRepository
    {
        public LocalCommonSettingsRepository(IFile file, IPath path,
            IDirectory directory,
            IRuntimeSettings runtimeSettings) : base(file, path, directory)
        {
            this.runtimeSettings = runtimeSettings;
        }

        public CommonSettings GetCommonSettings()
        {
            // Path here is the inherited IPath property, not System.IO.Path.
            var filePath = Path.Combine(runtimeSettings.SettingsFolder, "CommonSettings.json");
            return Load<CommonSettings>(filePath);
        }

        private readonly IRuntimeSettings runtimeSettings;
    }
}
