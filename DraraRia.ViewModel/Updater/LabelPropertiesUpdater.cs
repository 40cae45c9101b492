/*
 * Downloads a JSON object that maps file names to file contents, deserializes it into a
 * dictionary, and passes each entry back to the same repository to be cached. All cache writes run
 * concurrently.
 */
using DraraRia.Repository.Remote;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater {
    public class LabelPropertiesUpdater : ILabelPropertiesUpdater {
        private readonly IDefaultLabelPropertiesRepository repository;

        public LabelPropertiesUpdater(IDefaultLabelPropertiesRepository repository) {
            this.repository = repository;
        }

        public async Task UpdateLabelPropertiesAsync() {
            string defaultLabelPropertiesFilesData = await repository.GetDefaultLabelPropertiesAsync();
            // A null payload ends the update before any parsing, so nothing is cached.
            if (defaultLabelPropertiesFilesData == null) { return; }

            // Newtonsoft returns null for the JSON literal null and throws on malformed JSON.
            var defaultLabelPropertiesFiles = JsonConvert.DeserializeObject<Dictionary<string, string>>(defaultLabelPropertiesFilesData);
            if (defaultLabelPropertiesFiles == null) { return; }

            await CacheLabelPropertiesAsync(defaultLabelPropertiesFiles);
        }

        private async Task CacheLabelPropertiesAsync(Dictionary<string, string> defaultLabelPropertiesFiles) {
            List<Task> tasks = new List<Task>();
            // Every write is started before any is awaited; WhenAll then waits for all of them and
            // rethrows a failure once all have finished.
            foreach (var file in defaultLabelPropertiesFiles.Keys) {
                tasks.Add(WriteFileToDiskAsync(file, defaultLabelPropertiesFiles[file]));
            }
            await Task.WhenAll(tasks);
        }

        private async Task WriteFileToDiskAsync(string filename, string data) {
            await repository.CacheLabelPropertiesFileAsync(filename, data);
        }
    }
}
