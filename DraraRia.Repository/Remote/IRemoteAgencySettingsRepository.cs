/*
 * Contract for a server holding agency settings: a settings dictionary per agency, a profile
 * stream per agency and profile id, and a connection check.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DraraRia.Repository.Remote
{
    public interface IRemoteAgencySettingsRepository
    {
        Task<Stream> GetAgencyProfileAsync(string agencyId, string profileId);
        Task<Dictionary<string, string>> GetAgencySettingsAsync(string agencyId);
        Task<bool> TestConnectionToServer();
    }
}
