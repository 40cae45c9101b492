/*
 * Exercises the local settings repositories and the GIS data cache, each test inside a fresh
 * TestEnvironment folder that is deleted on dispose. Profiles are saved as JSON in the profiles
 * folder and read back by id. Missing profile or settings files fall back to the defaults held in
 * TestEnvironment.Defaults. Search layer settings JSON loads as whichever settings subclass its
 * fields select. Downloaded chunks are assembled in the cache and then copied into the GIS data
 * folder.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Search;
using DraraRia.Model.Settings;
using DraraRia.Model.Settings.SearchLayer;
using DraraRia.Repository.Cache;
using DraraRia.Repository.Settings;
using Xunit;

namespace RepositoryTests
{
    public class LocalRepositoryTests
    {
        [Fact]
        public void SavedProfile_LoadsBack_AndIsListed()
        {
            using (var env = new TestEnvironment())
            {
                // The file name A1.P1.json is what GetProfile("A1.P1") finds below, and the
                // derived SearchLayerSettings must come back as the same subclass, which the
                // IsType assertion checks.
                env.Profiles.Save(new AgencySettings
                {
                    Name = "P1", GisDataFiles = new[] {"roads.geodatabase"},
                    GisDataLayers = new[] {new GisDataLayer {GisDataLayerId = "7", SearchLayerSettings = new AddressPointSearchLayerSettings {HouseNumberFieldName = "NUM"}}}
                }, Path.Combine(env.Settings.ProfilesFolder, "A1.P1.json"));

                var profile = env.Profiles.GetProfile("A1.P1");

                Assert.Equal(new[] {"roads.geodatabase"}, profile.GisDataFiles);
                Assert.Equal("NUM", Assert.IsType<AddressPointSearchLayerSettings>(profile.GisDataLayers.Single().SearchLayerSettings).HouseNumberFieldName);
                // The listing holds both the saved profile and a Default entry, so Default is
                // offered even though only A1.P1 was written; the keys are sorted because their
                // order is not part of the check.
                Assert.Equal(new[] {"A1.P1", "Default"}, env.Profiles.GetAvailableProfiles(env.Settings.ProfilesFolder).Keys.OrderBy(k => k));
            }
        }

        [Fact]
        public void MissingFiles_FallBackToDefaults()
        {
            using (var env = new TestEnvironment())
            {
                // The file sits in a subfolder of the default GIS data path, and the default
                // profile is expected to list it, so files below the configured folder are found
                // too.
                var gisFile = env.Write("GisData/county/roads.geodatabase", "x");

                // No A1.P9.json exists, so the default generator builds the profile: it is named
                // Default and takes its target map paths from the TargetMapPaths.json default set
                // in TestEnvironment.
                var profile = env.Profiles.GetProfile("A1.P9");

                Assert.Equal("Default", profile.Name);
                Assert.Equal(new[] {"TargetMaps"}, profile.TargetMapPaths);
                Assert.Equal(new[] {gisFile}, profile.GisDataFiles);
                // With the defaults cleared there is nothing to fall back on, and the next default
                // profile has empty lists, not null ones.
                env.Defaults.Json.Clear();
                var bare = env.Profiles.GetProfile("A1.P9");
                Assert.Empty(bare.GisDataFiles);
                Assert.Empty(bare.TargetMapPaths);
                // Save writes into the Settings folder, and since the defaults are now empty, the
                // Load that follows can only have read the saved file.
                env.Json.Save(new TargetMapSettings {TargetMapPaths = new[] {"Maps"}}, "TargetMapPaths.json");
                Assert.Equal(new[] {"Maps"}, env.Json.Load<TargetMapSettings>("TargetMapPaths.json").TargetMapPaths);
            }
        }

        /// <summary>
        /// The settings kind follows from the field names in the JSON. A house number field gives
        /// address point settings, and a street name field alone gives intersection settings. With
        /// neither, Load returns null, which is why GetType is reached through ?.
        /// </summary>
        [Theory]
        [InlineData("{\"HouseNumberFieldName\":\"NUM\",\"StreetName1FieldName\":\"S1\"}", typeof(AddressPointSearchLayerSettings))]
        [InlineData("{\"StreetName1FieldName\":\"S1\"}", typeof(IntersectionSearchLayerSettings))]
        [InlineData("{\"CountyFieldName\":\"C\"}", null)]
        public void SearchLayerSettings_TakeTheirKindFromTheJson(string json, System.Type expected)
        {
            using (var env = new TestEnvironment())
            {
                // Load takes a bare file name and looks in the Settings folder under Root.
                env.Write("Settings/Layer.json", json);

                Assert.Equal(expected, env.Json.Load<SearchLayerSettings>("Layer.json")?.GetType());
            }
        }

        [Fact]
        public async Task GisDataCache_AssemblesChunks_AndMovesProfileFilesToGisData()
        {
            using (var env = new TestEnvironment())
            {
                // The profile names roads.geodatabase by an absolute path from elsewhere, yet the
                // assembled file is expected in the GIS data folder, so profile entries are
                // matched by file name alone.
                env.Profiles.Save(new AgencySettings {Name = "P1", GisDataFiles = new[] {@"C:\Gis\roads.geodatabase"}},
                    Path.Combine(env.Settings.ProfilesFolder, "A1.P1.json"));
                var cache = new GisDataCache(new ApplicationSettings(env.Json, env.Profiles, env.Path, env.Settings),
                    env.Settings, env.Directory, env.File, env.Path, env.FileInfos);

                // Each chunk is appended to a partial file: after 3 and then 2 bytes the partial
                // size is 5, and nothing counts as cached yet.
                await cache.WriteChunkToCacheAsync("roads.geodatabase", new MemoryStream(new byte[] {1, 2, 3}));
                await cache.WriteChunkToCacheAsync("roads.geodatabase", new MemoryStream(new byte[] {4, 5}));
                Assert.Equal(5, cache.GetPartialFileSize("roads.geodatabase"));
                Assert.False(cache.HasCachedFiles());
                // Confirming completion turns the partial file into a cached one, while
                // WriteToCache writes a cached file in one step.
                cache.ConfirmDownloadComplete("roads.geodatabase");
                cache.WriteToCache("other.geodatabase", new MemoryStream(new byte[] {9}));
                Assert.True(cache.HasCachedFiles());
                // Only files the profile lists leave the cache. roads.geodatabase arrives in
                // GisData as bytes 1 to 5, while other.geodatabase, which the profile does not
                // list, stays in GisCache.
                cache.CopyFilesFromCache();

                Assert.Equal(new byte[] {1, 2, 3, 4, 5}, File.ReadAllBytes(Path.Combine(env.Settings.GisDataFolder, "roads.geodatabase")));
                Assert.Equal(new[] {"other.geodatabase"}, Directory.GetFiles(env.Settings.GisCacheFolder).Select(Path.GetFileName));
            }
        }
    }
}
