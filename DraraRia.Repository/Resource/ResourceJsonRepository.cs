/*
 * Reads default settings embedded in the entry assembly and deserializes them from JSON, returning
 * default(T) when no matching resource exists.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using DraraRia.Common.FrameworkWrappers;
using Newtonsoft.Json;

namespace DraraRia.Repository.Resource
{
    public class ResourceJsonRepository : IResourceJsonRepository
    {
        private readonly IPath path;

        public ResourceJsonRepository(IPath path)
        {
            this.path = path;
        }

        public T Load<T>(string resourceName)
        {
            var data = default(T);

            //  Load settings from embedded resources.
            var assembly = Assembly.GetEntryAssembly();
            var filename = path.GetFileName(resourceName);
            // Only the bare file name is joined to a fixed namespace prefix, so
            // "C:\x\SearchSettings.json" and "SearchSettings.json" look up the same resource.
            var defaultSettings = "GarteNor.Settings.Defaults." + filename;
            // Exact, case-sensitive match against the manifest resource names.
            if (assembly.GetManifestResourceNames().Contains(defaultSettings))
            {
                data = LoadSettingsFromResource<T>(assembly, defaultSettings);
            }
            return data;
        }

        private static T LoadSettingsFromResource<T>(Assembly assembly, string resourceName)
        {
            var data = default(T);

            //  Extract embedded file to stream.
            var stream = assembly.GetManifestResourceStream(resourceName);
            // A null stream leaves the default value in place.
            if (stream != null)
            {
                using (var reader = new StreamReader(stream))
                {
                    //  Read content and deserialize into object graph.
                    data = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                }
            }

            return data;
        }
    }
}
