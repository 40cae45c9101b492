/*
 * Downloads the shared common settings from the agency settings endpoint as a stream and checks
 * whether that server answers, using the HttpClient built by the base class. Request failures are
 * swallowed and become an empty stream or false.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;

namespace DraraRia.Repository.Remote
{
    public class RemoteCommonSettingsRepository : RemoteRepositoryBase, IRemoteCommonSettingsRepository
    {
        public RemoteCommonSettingsRepository(IJsonSettingsRepository jsonSettingsRepository, ILocalProfileRepository localProfileRepository,
            IRuntimeSettings runtimeSettings)
            : base(runtimeSettings.AgencySettingsEndpoint, jsonSettingsRepository, localProfileRepository)
        {
        }

        public async Task<Stream> GetCommonSettingsAsync()
        {
            const string uri = "GetCommonSettingsAsync";
            // Zero-length fallback, returned when the status is not successful or the request
            // throws HttpRequestException.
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

        public async Task<bool> TestConnectionToServer()
        {
            const string uri = "TestConnectionToServer";
            try
            {
                var response = await HttpClient.GetAsync(uri);
                // True only for a 2xx status; other statuses and caught request errors give false.
                return response.IsSuccessStatusCode;
            }
            catch (HttpRequestException)
            {
            }
            return false;
        }
    }
}
