/*
 * Decides whether map data exists locally by looking for geodatabase files in the configured data
 * folder or cache folder.
 */
using System.Linq;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;

namespace DraraRia.ViewModel.GisData
{
    public class GisDataChecker : IGisDataChecker
    {
        private readonly IDirectory directory;
        private readonly IRuntimeSettings runtimeSettings;

        public GisDataChecker(IRuntimeSettings runtimeSettings, IDirectory directory)
        {
            this.runtimeSettings = runtimeSettings;
            this.directory = directory;
        }

        public bool IsGisDataAvailable()
        {
            var dataFolder = runtimeSettings.GisDataFolder;
            var cacheFolder = runtimeSettings.GisCacheFolder;

            // The data folder is searched first; the cache folder is searched only when the data
            // folder holds no match.
            return directory.GetFiles(dataFolder, "*.geodatabase").Any() || directory.GetFiles(cacheFolder, "*.geodatabase").Any();
        }
    }
}
