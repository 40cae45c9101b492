/*
 * Gives each remote repository instance its own HttpClient bound to one endpoint, plus the
 * settings and profile repositories that subclasses read from.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;

namespace DraraRia.Repository.Remote
{
    public abstract class RemoteRepositoryBase
    {
        protected RemoteRepositoryBase(string endpoint, IJsonSettingsRepository jsonSettingsRepository,
            ILocalProfileRepository localProfileRepository)
        {
            SettingsRepository = jsonSettingsRepository;
            LocalProfileRepository = localProfileRepository;

            // Built in the constructor, so subclasses can issue relative requests as soon as their
            // own constructors run.
            CreateHttpClient(endpoint);
        }

        protected HttpClient HttpClient { get; private set; }

        protected ILocalProfileRepository LocalProfileRepository { get; }

        protected IJsonSettingsRepository SettingsRepository { get; }

        private void CreateHttpClient(string endpoint)
        {
            //  Client establishes a connection to the server.
            HttpClient = new HttpClient {BaseAddress = new Uri(endpoint), Timeout = TimeSpan.FromMinutes(15)};
            // Cleared before adding, so the client asks only for JSON.
            HttpClient.DefaultRequestHeaders.Accept.Clear();
            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }
    }
}
