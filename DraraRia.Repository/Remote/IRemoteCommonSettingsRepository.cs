/*
 * Contract for fetching common settings from a server as a stream, plus a connection check.
 */
using System.IO;
using System.Threading.Tasks;

namespace DraraRia.Repository.Remote
{
    public interface IRemoteCommonSettingsRepository
    {
        Task<Stream> GetCommonSettingsAsync();
        Task<bool> TestConnectionToServer();
    }
}
