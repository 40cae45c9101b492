/*
 * Fetches agency-specific data from the agency settings endpoint through the base class's
 * HttpClient: a profile as a raw stream, a settings dictionary parsed from JSON, and a
 * reachability check. Request failures raised as HttpRequestException are swallowed, so these
 * calls give an empty stream, an empty dictionary or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;
using Newtonsoft.Json;

namespace DraraRia.Repository.Remote
{
    public class RemoteAgencySettingsRepository : RemoteRepositoryBase, IRemoteAgencySettingsRepository
    {
        public RemoteAgencySettingsRepository(IJsonSettingsRepository settingsRepository, ILocalProfileRepository localProfileRepository,
            IRuntimeSettings runtimeSettings)
            : base(runtimeSettings.AgencySettingsEndpoint, settingsRepository, localProfileRepository)
        {
        }

        public async Task<Stream> GetAgencyProfileAsync(string agencyId, string profileId)
        {
            // Relative path resolved against the client's base address; for example, agency "12"
            // and profile "3" request "12/3".
            var uri = agencyId + "/" + profileId;
            // Starts as an empty MemoryStream, so a non-success status or a caught request failure
            // still returns a readable, zero-length stream rather than null.
            Stream stream = new MemoryStream();
            try
            {
                var response = await HttpClient.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    stream = await response.Content.ReadAsStreamAsync();
                }
            }
            catch (HttpRequestException)
            {
            }
            return stream;
        }

        public async Task<Dictionary<string, string>> GetAgencySettingsAsync(string agencyId)
        {
            var uri = "AgencySettings/" + agencyId;
            var result = new Dictionary<string, string>();
            try
            {
                // Only request failures are caught; whatever DeserializeObject throws for the
                // response body reaches the caller.
                result = JsonConvert.DeserializeObject<Dictionary<string, string>>(await HttpClient.GetStringAsync(uri));
            }
            catch (HttpRequestException)
            {
            }
            return result;
        }

        public async Task<bool> TestConnectionToServer()
        {
            const string uri = "TestConnectionToServer";
            try
            {
                var response = await HttpClient.GetAsync(uri);
                // Any response means the server was reached, but only a 2xx status counts as true.
                return response.IsSuccessStatusCode;
            }
            catch (HttpRequestException)
            {
            }
            return false;
        }
    }
}
