/*
 * Base for the local JSON repositories: holds the file, path and directory wrappers for subclasses
 * and reads or writes whole files with Json.NET. Reading applies SearchLayerSettingsConverter;
 * writing uses default settings with indentation.
 */
using System.IO;
using DraraRia.Common.Converter;
using DraraRia.Common.FrameworkWrappers;
using Newtonsoft.Json;

namespace DraraRia.Repository.Local
{
    public class LocalJsonRepository : ILocalJsonRepository
    {
        public LocalJsonRepository(IFile file, IPath path, IDirectory directory)
        {
            File = file;
            Path = path;
            Directory = directory;
        }

        protected IDirectory Directory { get; }

        protected IFile File { get; }

        /// <summary>
        /// A missing file gives default(T), which is null for classes, instead of throwing; a file
        /// that exists but is malformed still throws from the deserializer.
        /// </summary>
        public T Load<T>(string fileName)
        {
            var result = default(T);
            if (File.Exists(fileName)) result = LoadSettingsFromFile<T>(fileName);
            return result;
        }

        protected IPath Path { get; }

        /// <summary>
        /// Creates the target folder first, then overwrites any existing file in full.
        /// </summary>
        public void Save(object data, string fileName)
        {
            var json = JsonConvert.SerializeObject(data, Formatting.Indented);
            CreateDirectoryIfMissing(fileName);
            using (var sw = new StreamWriter(fileName))
            {
                sw.Write(json);
                sw.Close();
            }
        }

        private static T LoadSettingsFromFile<T>(string fileName)
        {
            T settings;
            using (var sr = new StreamReader(fileName))
            {
                settings = JsonConvert.DeserializeObject<T>(sr.ReadToEnd(),
                    new SearchLayerSettingsConverter());
            }

            return settings;
        }

        private void CreateDirectoryIfMissing(string fileName)
        {
            var path = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }
    }
}
