/*
 * Runs pre-launch updates and GIS downloads against the test environment's local server and
 * Azurite storage. UseServers copies the environment's endpoints into the app settings so the
 * app's remote services reach them; the launcher tests reuse it. Progress and cache messages
 * arrive asynchronously, so some values are polled and the message list is locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraraRia.ViewModel.AgencyProfile;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.DownloadProgress;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.RemoteData;
using RepositoryTests;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class UpdateAndDownloadTests
    {
        internal static void UseServers(TestApp app, TestEnvironment env)
        {
            app.AppSettings["AgencySettingsEndpoint"] = env.Settings.AgencySettingsEndpoint;
            app.AppSettings["GisDataEndpoint"] = env.Settings.GisDataEndpoint;
            app.AppSettings["GisDataStorageAccountUrl"] = env.Settings.GisDataStorageAccountUrl;
        }

        [Fact]
        public async Task PreLaunchUpdatesWriteTheServersProfileAndSettings()
        {
            using (var env = new TestEnvironment())
            using (var app = new TestApp())
            {
                UseServers(app, env);
                // The server's Profiles/A1/P1.json is expected locally as Profiles/A1.P1.json.
                var profile = env.Write("ServerData/Profiles/A1/P1.json", "{\"Name\":\"P1\",\"GisDataFiles\":[\"roads.geodatabase\"]}");
                env.Write("ServerData/AgencySettings/A1/SearchSettings.json", "{\"MaxSearchResults\":42}");
                var common = env.Write("ServerData/CommonSettings.json", "{\"BingMapsApiKey\":\"key\"}");
                env.Write("ServerData/LabelProperties/RoadsLabelProperties.json", "{\"TextSize\":9}");
                env.StartServer();

                await app.Resolve<IPreLaunchUpdater>().UpdateSettingsAsync();

                Assert.Equal(File.ReadAllText(profile), File.ReadAllText(Path.Combine(app.Root, "Profiles", "A1.P1.json")));
                Assert.Equal("{\"MaxSearchResults\":42}", File.ReadAllText(Path.Combine(app.Root, "Settings", "SearchSettings.json")));
                Assert.Equal(File.ReadAllText(common), File.ReadAllText(Path.Combine(app.Root, "Settings", "CommonSettings.json")));
                // Label properties are written to LabelPropertiesCache, not Settings.
                Assert.Equal("{\"TextSize\":9}", File.ReadAllText(Path.Combine(app.Root, "LabelPropertiesCache", "RoadsLabelProperties.json")));

                var checker = app.Resolve<IAgencyProfileChecker>();
                Assert.True(await checker.AgencyProfileExistsOnRemoteAsync());
                app.AppSettings["ProfileId"] = "P2";
                // With ProfileId set to P2, which the server has no file for, the check returns
                // false.
                Assert.False(await checker.AgencyProfileExistsOnRemoteAsync());
            }
        }

        [Fact]
        public async Task MissingFilesDownloadWithProgressAndTheCacheUpdateIsAnnounced()
        {
            using (var env = new TestEnvironment())
            using (var app = new TestApp())
            {
                UseServers(app, env);
                // Enabled so the cache update below runs.
                app.AppSettings["DisableAutomaticGISUpdates"] = "false";
                var roads = env.Write("ServerData/GisData/roads.geodatabase", new string('r', 600000));
                var parcels = env.Write("ServerData/GisData/parcels.geodatabase", "parcels");
                // roads is already in GisData, while parcels is present nowhere locally.
                File.Copy(roads, Path.Combine(app.Folder("GisData"), "roads.geodatabase"));
                File.WriteAllText(Path.Combine(app.Root, "Profiles", "A1.P1.json"),
                    "{\"Name\":\"P1\",\"GisDataFiles\":[\"roads.geodatabase\",\"parcels.geodatabase\"]}");
                env.StartServer();
                env.StartAzurite("roads.geodatabase", "parcels.geodatabase");

                // Only roads is asked for here, so parcels is left for the cache update.
                var download = app.Resolve<IDownloadProgressViewModelFactory>().Create(new List<string> { "roads.geodatabase" });
                await download.StartDownloadAsync();

                Assert.True(download.IsDownloadComplete);
                // Progress values may still be updating after the await, so they are polled.
                WaitFor(() => download.OverallProgressPercent == 100 && download.ActiveDownloads.Single().ProgressPercent == 100);
                // roads is downloaded into GisCache even though a GisData copy exists.
                Assert.Equal(File.ReadAllText(roads), File.ReadAllText(Path.Combine(app.Root, "GisCache", "roads.geodatabase")));

                var messages = new List<string>();
                // The handlers lock the list because messages may be sent from other threads.
                app.Messenger.Register<CacheUpdateProgressMessage>(this, m => { lock (messages) messages.Add(m.Message); });
                app.Messenger.Register<CacheUpdateCompletedMessage>(this, m => { lock (messages) messages.Add("completed"); });

                // parcels is the only profile file missing from GisCache, which is why the
                // messages count "1 of 1".
                await app.Resolve<IRemoteGisData>().UpdateCacheFromRemoteSourceAsync();

                // The "0 of 1" message is sent once the download has started, so it may come before or after "1 of 1".
                Assert.Contains("Downloading updated mapping files (1 of 1 completed)", messages);
                // The completion message comes after every progress message.
                Assert.Equal("completed", messages.Last());
                Assert.Equal("parcels", File.ReadAllText(Path.Combine(app.Root, "GisCache", "parcels.geodatabase")));
            }
        }

        /// <summary>
        /// Polls up to 200 times at 50 ms, about 10 seconds, then asserts once more so a timeout
        /// fails as an assertion.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
