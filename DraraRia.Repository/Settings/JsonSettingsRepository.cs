/*
 * Loads settings of a given type from embedded resource defaults, then replaces them with a
 * same-named JSON file in the user settings folder when one exists. Saving always writes into that
 * folder. File reads and writes are delegated to the injected local JSON repository.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Repository.Local;
using DraraRia.Repository.Resource;

namespace DraraRia.Repository.Settings
{
    public class JsonSettingsRepository : IJsonSettingsRepository, ILocalJsonRepository
    {
        private readonly IFile file;
        private readonly ILocalJsonRepository localRepository;
        private readonly IPath path;
        private readonly IResourceJsonRepository resourceRepository;
        private readonly IRuntimeSettings runtimeSettings;

        public JsonSettingsRepository(ILocalJsonRepository localRepository, IResourceJsonRepository resourceRepository,
            IRuntimeSettings runtimeSettings, IFile file, IPath path)
        {
            this.localRepository = localRepository;
            this.resourceRepository = resourceRepository;
            this.runtimeSettings = runtimeSettings;
            this.file = file;
            this.path = path;
        }

        public T Load<T>(string fileName)
        {
            //  Load defaults from the embedded resources.
            var data = LoadDefaultsFromResource<T>(fileName);

            //  Standardize filename to the LocalApplicationData settings directory.
            fileName = path.Combine(runtimeSettings.SettingsFolder, fileName);

            //  If the file exists, then use it instead of the embedded resource defaults.
            if (file.Exists(fileName))
            {
                // The local result replaces the defaults outright; nothing is merged from the
                // embedded copy.
                data = localRepository.Load<T>(fileName);
            }
            return data;
        }

        public void Save(object data, string fileName)
        {
            //  Standardize filename to the LocalApplicationData settings directory.
            fileName = path.Combine(runtimeSettings.SettingsFolder, fileName);

            // For example, Save(s, "SearchSettings.json") writes
            // SettingsFolder\SearchSettings.json, the same path Load checks, so the saved file
            // overrides the defaults on the next Load.
            localRepository.Save(data, fileName);
        }

        private T LoadDefaultsFromResource<T>(string fileName)
        {
            // Resources are keyed by file name only, so any folder part of the argument is dropped
            // here.
            var resourceName = path.GetFileName(fileName);

            return resourceRepository.Load<T>(resourceName);
        }
    }
}
