/*
 * Gathers common names from every injected reader, in array order, into one list; duplicates
 * across readers are kept. The readers run synchronously, and the result is wrapped in an already
 * completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraraRia.Model;
using DraraRia.Model.Search;
using DraraRia.Repository.CommonName.Reader;

namespace DraraRia.Repository.CommonName
{
    public class CommonNameRepository : ICommonNameRepository
    {
        private readonly ICommonNameDataReader[] commonNameDataReaders;

        public CommonNameRepository(ICommonNameDataReader[] commonNameDataReaders)
        {
            this.commonNameDataReaders = commonNameDataReaders;
        }

        public async Task<IEnumerable<Model.CommonName>> GetCommonNamesAsync()
        {
            var collectedNames = new List<Model.CommonName>();
            // AddRange copies each reader's items, which matters because a reader clears and
            // reuses its own list on its next load.
            foreach (var reader in commonNameDataReaders)
                collectedNames.AddRange(reader.LoadCommonNames());
            return await Task.FromResult(collectedNames);
        }
    }
}
