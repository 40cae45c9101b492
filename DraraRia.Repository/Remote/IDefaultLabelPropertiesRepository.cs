/*
 * Contract for fetching the default label properties text, and for caching label property files
 * locally and listing them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraraRia.Repository.Remote
{
    public interface IDefaultLabelPropertiesRepository
    {
        Task CacheLabelPropertiesFileAsync(string filename, string data);
        Task<string> GetDefaultLabelPropertiesAsync();
        IList<string> GetCachedLabelProperties();
    }
}
