using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;

namespace DraraRia.Repository.Remote
{
    public class DefaultLabelPropertiesRepository : RemoteRepositoryBase, IDefaultLabelPropertiesRepository
    {
        private const string LabelPropertiesSearchPattern = "*LabelProperties.json";
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IRuntimeSettings runtimeSettings;

        public DefaultLabelPropertiesRepository(IRuntimeSettings runtimeSettings, IJsonSettingsRepository jsonSettingsRepository,
            ILocalProfileRepository localProfileRepository, IFile file, IDirectory directory)
            : base(runtimeSettings.AgencySettingsEndpoint, jsonSettingsRepository, localProfileRepository)
        {
            this.runtimeSettings = runtimeSettings;
            this.file = file;
            this.directory = directory;
        }

        public async Task CacheLabelPropertiesFileAsync(string filename, string data)
        {
            //  Usage:  Cache the file as <filename>.json in the label properties cache folder.
            filename = $"{runtimeSettings.LabelPropertiesCacheFolder}\\{filename}.json";
            try
            {
                //  Write the file content to disk async.
                await Task.Run(() => { file.WriteAllText(filename, data); });
            }
            catch (Exception ex)
            {
                //  Fail gracefully.
                Console.WriteLine(ex.Message);
            }
        }

        public IList<string> GetCachedLabelProperties()
        {
            //  Usage:  Get all matching filenames and return the list.
            return directory.GetFiles(runtimeSettings.LabelPropertiesCacheFolder, LabelPropertiesSearchPattern);
        }

        public async Task<string> GetDefaultLabelPropertiesAsync()
        {
            //  Uses the abstract base class HttpClient to retrieve the default label info from the server
            const string uri = "GetDefaultLabelPropertiesAsync";
            try
            {
                // Any failure, timeout included, gives null instead of an exception, so callers
                // must check for null.
                return await HttpClient.GetStringAsync(uri);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
