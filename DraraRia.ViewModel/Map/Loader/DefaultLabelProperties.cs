/*
 * Builds a dictionary of label settings at construction. It reads every cached file the repository
 * lists, deserializes the JSON into LabelProperties, and keys each entry by file name without
 * extension.
 */
using Esri.ArcGISRuntime.Layers;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Remote;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraraRia.ViewModel.Map.Loader
{
    public class DefaultLabelProperties : IDefaultLabelProperties
    {
        private readonly IFile file;
        private readonly IPath path;

        public DefaultLabelProperties(
            IDefaultLabelPropertiesRepository labelPropertiesRepository,
            IFile file,
            IPath path)
        {
            this.file = file;
            this.path = path;
            LabelProperties = new Dictionary<string, LabelProperties>();

            foreach (var filename in labelPropertiesRepository.GetCachedLabelProperties())
            {
                LoadLabelPropertiesFromCache(filename);
            }
        }

        public IDictionary<string, LabelProperties> LabelProperties { get; }

        private void LoadLabelPropertiesFromCache(string filename)
        {
            var properties = JsonConvert.DeserializeObject<LabelProperties>(file.ReadAllText(filename));
            // For ".../RoadsLabelProperties.json" the key is "RoadsLabelProperties", which
            // JsonLabelPropertiesLoader later matches by suffix.
            var name = path.GetFileNameWithoutExtension(filename);
            // Add throws on a repeated key, so two cached files with the same name but no
            // extension make the constructor throw.
            LabelProperties.Add(name, properties);
        }
    }
}
