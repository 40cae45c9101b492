/*
 * Checks the repositories that talk to the agency settings server and to blob storage, each
 * against a local server that TestEnvironment starts over files written under ServerData.
 * Profiles, agency settings, common settings and label properties come over HTTP from the settings
 * server. GIS file lists are compared with local file sizes, and byte ranges are read from an
 * Azurite blob container. Each test writes its server files before starting the server, and
 * TestEnvironment's Dispose stops whatever was started.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraraRia.Repository.Remote;
using Xunit;

namespace RepositoryTests
{
    public class RemoteRepositoryTests
    {
        [Fact]
        public async Task AgencySettingsRepository_ReadsProfilesAndSettingsFromServer()
        {
            using (var env = new TestEnvironment())
            {
                // The server answers by path: Profiles/A1/P1.json is agency A1's profile P1, and
                // AgencySettings/A1 holds A1's settings files by name.
                env.Write("ServerData/Profiles/A1/P1.json", "{\"Name\":\"P1\"}");
                env.Write("ServerData/AgencySettings/A1/AddressSearchLayerSettings.json", "{\"HouseNumberFieldName\":\"NUM\"}");
                // The repository is built before the server starts; it takes its endpoint from the
                // app config TestEnvironment wrote, and the calls below are what reach the server.
                var repository = new RemoteAgencySettingsRepository(env.Json, env.Profiles, env.Settings);
                env.StartServer();

                Assert.True(await repository.TestConnectionToServer());
                Assert.Equal("{\"Name\":\"P1\"}", new StreamReader(await repository.GetAgencyProfileAsync("A1", "P1")).ReadToEnd());
                // A profile the server lacks comes back as an empty stream, not an exception.
                Assert.Equal(0, (await repository.GetAgencyProfileAsync("A1", "P2")).Length);
                // Agency settings come back as a dictionary from file name, without .json, to raw
                // JSON text; an unknown agency gives an empty dictionary.
                Assert.Equal("{\"HouseNumberFieldName\":\"NUM\"}", (await repository.GetAgencySettingsAsync("A1"))["AddressSearchLayerSettings"]);
                Assert.Empty(await repository.GetAgencySettingsAsync("B2"));

                // Once the server stops, the connection test returns false instead of throwing.
                env.StopServer();
                Assert.False(await repository.TestConnectionToServer());
            }
        }

        [Fact]
        public async Task CommonSettingsAndLabelProperties_ComeFromServer_AndLabelsAreCached()
        {
            using (var env = new TestEnvironment())
            {
                env.Write("ServerData/CommonSettings.json", "{\"DefaultScale\":5000}");
                env.Write("ServerData/LabelProperties/RoadsLabelProperties.json", "{}");
                System.IO.Directory.CreateDirectory(env.Settings.LabelPropertiesCacheFolder);
                var common = new RemoteCommonSettingsRepository(env.Json, env.Profiles, env.Settings);
                var labels = new DefaultLabelPropertiesRepository(env.Settings, env.Json, env.Profiles, env.File, env.Directory);
                env.StartServer();

                Assert.Equal("{\"DefaultScale\":5000}", new StreamReader(await common.GetCommonSettingsAsync()).ReadToEnd());
                // Default label properties come back as one JSON object that maps each server file
                // name, without its extension, to that file's text as a string.
                Assert.Equal("{\"RoadsLabelProperties\":\"{}\"}", await labels.GetDefaultLabelPropertiesAsync());
                // Caching writes the text as RoadsLabelProperties.json in the label cache folder,
                // which GetCachedLabelProperties then lists by path.
                await labels.CacheLabelPropertiesFileAsync("RoadsLabelProperties", "{}");
                Assert.Equal("RoadsLabelProperties.json", Path.GetFileName(labels.GetCachedLabelProperties().Single()));
            }
        }

        [Fact]
        public async Task GisRepository_ListsOnlyFilesWhoseLocalSizeDiffers()
        {
            using (var env = new TestEnvironment())
            {
                // Sizes on the server and locally: roads is 10 bytes against 7, parcels is 5
                // against 5, and gone.geodatabase exists on neither side.
                env.Write("ServerData/GisData/roads.geodatabase", "0123456789");
                env.Write("ServerData/GisData/parcels.geodatabase", "01234");
                env.Write("GisData/roads.geodatabase", "0123456");
                env.Write("GisData/parcels.geodatabase", "01234");
                // The profile mixes an absolute path, a bare name and a file the server lacks.
                // Only the names count, and only roads, whose sizes differ, is reported.
                env.Profiles.Save(new DraraRia.Model.AgencySettings.AgencySettings
                {
                    Name = "P1",
                    GisDataFiles = new[] {@"C:\Gis\roads.geodatabase", "parcels.geodatabase", "gone.geodatabase"}
                }, Path.Combine(env.Settings.ProfilesFolder, "A1.P1.json"));
                env.StartServer();

                var updated = await new RemoteGisRepository(env.Json, env.Profiles, env.Settings, env.Path).GetUpdatedFileListAsync();

                Assert.Equal(new[] {"roads.geodatabase"}, updated);
            }
        }

        [Fact]
        public async Task GisRepository_DownloadsByteRangesFromBlobStorage()
        {
            using (var env = new TestEnvironment())
            {
                // The 1000 bytes follow the repeating pattern i*7 cut to a byte, so a read from
                // the wrong offset shows up as different bytes.
                var data = Enumerable.Range(0, 1000).Select(i => (byte) (i * 7)).ToArray();
                System.IO.Directory.CreateDirectory(Path.Combine(env.ServerData, "GisData"));
                File.WriteAllBytes(Path.Combine(env.ServerData, "GisData", "roads.geodatabase"), data);
                // Only the named file is uploaded, and both the file size and the byte ranges
                // below are read from the blob store, not from the settings server.
                env.StartAzurite("roads.geodatabase");
                var repository = new RemoteGisRepository(env.Json, env.Profiles, env.Settings, env.Path);

                Assert.Equal(1000, repository.GetFileSize("roads.geodatabase"));
                // An offset of 100 with a count of 200 gives bytes 100 to 299. A request at 900
                // for 200 bytes gives only the 100 bytes left, so reading past the end is cut
                // short rather than failing.
                Assert.Equal(data.Skip(100).Take(200), Read(await repository.GetRemoteFileChunkAsync("roads.geodatabase", new MemoryStream(), 100, 200)));
                Assert.Equal(data.Skip(900), Read(await repository.GetRemoteFileChunkAsync("roads.geodatabase", new MemoryStream(), 900, 200)));
                Assert.Equal(data, Read(await repository.GetRemoteFileAsync("roads.geodatabase", new MemoryStream())));
            }
        }

        /// <summary>
        /// The cast needs the returned stream to be a MemoryStream, as the streams passed in are.
        /// </summary>
        private static IEnumerable<byte> Read(Stream stream) => ((MemoryStream) stream).ToArray();
    }
}
