/*
 * Finds label settings for a layer id in three steps. It first looks for a JSON file in the
 * settings folder named exactly after the layer. Next it tries a file whose name is a suffix of
 * the layer's expected file name. Last it tries the cached defaults whose key is such a suffix.
 * Longer file names are tried first, so the most specific partial match wins, and null is returned
 * when nothing matches.
 */
using Esri.ArcGISRuntime.Layers;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraraRia.ViewModel.Map.Loader
{
    public class JsonLabelPropertiesLoader : IJsonLabelPropertiesLoader
    {
        private readonly IDefaultLabelProperties defaultLabelProperties;
        private readonly IRuntimeSettings runtimeSettings;
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IPath path;

        public JsonLabelPropertiesLoader(
            IRuntimeSettings runtimeSettings,
            IDirectory directory,
            IPath path,
            IFile file,
            IDefaultLabelProperties defaultLabelProperties)
        {
            this.runtimeSettings = runtimeSettings;
            this.directory = directory;
            this.path = path;
            this.file = file;
            this.defaultLabelProperties = defaultLabelProperties;
        }

        public LabelProperties LoadLabelProperties(string layerId)
        {
            var folders = new List<string>
            {
                runtimeSettings.SettingsFolder
            };

            var files = new List<string>();
            folders.ForEach(f =>
            {
                // A settings folder that does not exist contributes no files instead of throwing.
                if (directory.Exists(f))
                {
                    var labelFilenames = directory.GetFiles(f, "*LabelProperties.json");
                    files.AddRange(labelFilenames);
                }
            });

            // Files are sorted by file-name length and then by full-path length, both descending;
            // the query is lazy, so each FirstOrDefault below evaluates it again.
            var sortedFiles = files
                .OrderByDescending(f => path.GetFileName(f).Length)
                .ThenByDescending(f => f.Length);

            var fileName = sortedFiles.FirstOrDefault(p => IsExactMatch(layerId, p));

            LabelProperties result = null;
            if (fileName != null)
            {
                result = JsonConvert.DeserializeObject<LabelProperties>(file.ReadAllText(fileName));
            }

            // A matching file whose JSON deserializes to null also falls through to the partial
            // search.
            if (result == null)
            {
                fileName = sortedFiles.FirstOrDefault(p => IsPartialMatch(layerId, p));
                if (fileName != null)
                {
                    result = JsonConvert.DeserializeObject<LabelProperties>(file.ReadAllText(fileName));
                }
            }

            if (result != null)
            {
                return result;
            }

            // For layer "Roads", the key "RoadsLabelProperties" matches, as would a shorter key
            // such as "LabelProperties"; the first key in dictionary enumeration order wins, not
            // the longest.
            var propertiesKey = defaultLabelProperties.LabelProperties.Keys.FirstOrDefault(
                p => (layerId + "LabelProperties").EndsWith(p));

            if (propertiesKey != null)
            {
                result = defaultLabelProperties.LabelProperties[propertiesKey];
            }


            return result;
        }

        private bool IsExactMatch(string layerId, string fileName)
        {
            return path.GetFileName(fileName) == layerId + "LabelProperties.json";
        }

        /// <summary>
        /// For layer "MainRoads", both "RoadsLabelProperties.json" and
        /// "MainRoadsLabelProperties.json" pass this test; the exact match is tried before it.
        /// </summary>
        private bool IsPartialMatch(string layerId, string fileName)
        {
            return (layerId + "LabelProperties.json").EndsWith(path.GetFileName(fileName));
        }
    }
}
