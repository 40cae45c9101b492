// Shared test helpers (other test projects link this file): a temporary program folder, the app settings the
// repositories read, the repositories joined as the program joins them, the agency settings stand-in
// (stubs/AgencySettingsServer) and the Azurite blob emulator (stubs/node_modules).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using AgencySettingsServer;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Common.FrameworkWrappers.Factory;
using DraraRia.Repository.Configuration;
using DraraRia.Repository.Local;
using DraraRia.Repository.Resource;
using DraraRia.Repository.Settings;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using Xunit;

// The tests share the app config file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RepositoryTests
{
    /// <summary>
    /// Each instance owns a fresh folder under the temp path and its own two free ports, so tests
    /// do not share files or servers. Dispose stops the settings server and Azurite and deletes the
    /// folder.
    /// </summary>
    public sealed class TestEnvironment : IDisposable
    {
        public readonly DirectoryImpl Directory = new DirectoryImpl();
        public readonly FileImpl File = new FileImpl();
        public readonly PathImpl Path = new PathImpl();
        /// <summary>
        /// Ports are chosen once per instance; FreePort releases a port before returning it, so the
        /// port is only known to be free at that moment.
        /// </summary>
        private readonly int blobPort = FreePort();
        private readonly int serverPort = FreePort();
        private Process azurite;
        private SettingsServer server;

        public TestEnvironment()
        {
            Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GarteNorTests", Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Root);
            var appConfig = new AppConfigRepository();
            // The endpoints point at this instance's ports, so every repository built from
            // Settings reaches the servers that StartServer and StartAzurite start later.
            appConfig.AddOrUpdate(Constants.AppConfigKeys.AgencySettingsEndpointKey, $"http://127.0.0.1:{serverPort}/");
            appConfig.AddOrUpdate(Constants.AppConfigKeys.GisDataEndpointKey, $"http://127.0.0.1:{serverPort}/GisData/");
            appConfig.AddOrUpdate(Constants.AppConfigKeys.GisDataStorageAccountUrlKey, $"http://127.0.0.1:{blobPort}/devstoreaccount1/gisdata");
            // Mono's RefreshSection keeps the configuration it read first; dropping it makes the next read see the file.
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            // Both lookups use ?., so a runtime without these private fields is left unchanged.
            system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(system, null);
            Assembly = new ProgramAssembly(Root);
            // Settings derives its folders from the program path in Root, so Profiles, Settings,
            // GisData and the rest resolve under Root.
            Settings = new RuntimeSettings(appConfig, Assembly, Path);
            Defaults.Json["TargetMapPaths.json"] = "{\"TargetMapPaths\":[\"TargetMaps\"]}";
            // GisDataFolder is read from Settings, so this default follows the per-test Root.
            Defaults.Json["GisDataSettings.json"] = JsonConvert.SerializeObject(new {GisDataPaths = new[] {Settings.GisDataFolder}});
            // Json reads files in the Settings folder first and falls back to Defaults; Profiles
            // has a default profile generated from Json when a profile file is missing.
            Json = new JsonSettingsRepository(new LocalJsonRepository(File, Path, Directory), Defaults, Settings, File, Path);
            Profiles = new LocalProfileRepository(new DefaultProfileGenerator(Json, Directory), Settings, File, Path, Directory);
        }

        /// <summary>The program's folder: Profiles, Settings, GisData, GisCache and TargetMaps default beside it.</summary>
        public string Root { get; }

        public string ServerData => System.IO.Path.Combine(Root, "ServerData");
        public IAssembly Assembly { get; }
        public IFileInfoFactory FileInfos { get; } = new FileInfoFactory();
        public IRuntimeSettings Settings { get; }
        public EmbeddedDefaults Defaults { get; } = new EmbeddedDefaults();
        public JsonSettingsRepository Json { get; }
        public LocalProfileRepository Profiles { get; }

        /// <summary>
        /// The path is relative to Root. Missing folders are created, an existing file is
        /// overwritten, and the full path is returned.
        /// </summary>
        public string Write(string relativePath, string text)
        {
            var fullPath = System.IO.Path.Combine(Root, relativePath);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fullPath));
            System.IO.File.WriteAllText(fullPath, text);
            return fullPath;
        }

        /// <summary>
        /// The server serves ServerData at the same address the app config gives as the agency
        /// settings endpoint.
        /// </summary>
        public void StartServer() => server = new SettingsServer(ServerData, $"http://127.0.0.1:{serverPort}/");

        public void StopServer()
        {
            // This does nothing when no server was started and can be called twice, which Dispose
            // relies on after a test's own StopServer.
            server?.Dispose();
            server = null;
        }

        /// <summary>Starts Azurite and uploads the named files of ServerData/GisData to an anonymous-readable container.</summary>
        public void StartAzurite(params string[] fileNames)
        {
            // Walks up from the test output folder until a folder that holds stubs/node_modules is
            // found.
            var stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(stubs, "stubs", "node_modules")))
                stubs = System.IO.Path.GetDirectoryName(stubs.TrimEnd('/', '\\'));
            var script = System.IO.Path.Combine(stubs, "stubs", "node_modules", ".bin", "azurite-blob");
            azurite = Process.Start(new ProcessStartInfo("node", $"\"{script}\" --silent --location \"{Root}/Azurite\" " +
                $"--blobHost 127.0.0.1 --blobPort {blobPort} --skipApiVersionCheck") {UseShellExecute = false});
            // Polls every 100 ms for up to 300 tries, about 30 seconds, and fails early if the
            // process has exited.
            for (var tries = 0; !CanConnect(blobPort); tries++)
            {
                Assert.True(tries < 300 && !azurite.HasExited, "Azurite did not start");
                Thread.Sleep(100);
            }
            // Uses the development storage credentials that Azurite accepts; the container name
            // gisdata matches the storage URL in the app config.
            var client = new CloudBlobClient(new Uri($"http://127.0.0.1:{blobPort}/devstoreaccount1"),
                CloudStorageAccount.DevelopmentStorageAccount.Credentials);
            var container = client.GetContainerReference("gisdata");
            // Public container access lets the repository read blobs without credentials.
            container.CreateIfNotExists(BlobContainerPublicAccessType.Container);
            foreach (var name in fileNames)
                container.GetBlockBlobReference(name).UploadFromFile(System.IO.Path.Combine(ServerData, "GisData", name));
        }

        public void Dispose()
        {
            StopServer();
            if (azurite != null && !azurite.HasExited)
            {
                azurite.Kill();
                // Waits up to 10 seconds for the process to end before Root, which holds its data,
                // is deleted.
                azurite.WaitForExit(10000);
            }
            // An IOException from the delete is ignored, so a leftover locked file does not fail
            // the test.
            try { System.IO.Directory.Delete(Root, true); } catch (IOException) { }
        }

        private static bool CanConnect(int port)
        {
            try
            {
                // A successful connect means something is listening, and the client is closed at
                // once.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system pick any free loopback port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>What the container's typed factory makes.</summary>
        private class FileInfoFactory : IFileInfoFactory
        {
            public FileInfo Create(string fileName) => new FileInfo(fileName);
        }

        /// <summary>The entry assembly as the program's: GarteNor.exe in Root (the test runner has none).</summary>
        private class ProgramAssembly : IAssembly
        {
            private readonly string root;
            public ProgramAssembly(string root) => this.root = root;
            /// <summary>
            /// Settings derive their folders from this path, which makes Root the program folder.
            /// </summary>
            public string GetEntryAssemblyLocation() => System.IO.Path.Combine(root, "GarteNor.exe");
            public string GetEntryAssemblyVersion() => "1.0.0.0";
            public string GetImageRuntimeVersion() => typeof(object).Assembly.ImageRuntimeVersion;
        }
    }

    /// <summary>
    /// The program's embedded default settings (GarteNor.Settings.Defaults.*, read from the entry assembly, which the
    /// test runner lacks): JSON text by file name, deserialized as ResourceJsonRepository does.
    /// </summary>
    public class EmbeddedDefaults : IResourceJsonRepository
    {
        /// <summary>
        /// Keyed by file name, such as TargetMapPaths.json; tests may add or clear entries at any
        /// time.
        /// </summary>
        public Dictionary<string, string> Json { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Only the file name part of the resource name is the key, so any prefix is ignored; a
        /// missing key gives default(T), which is null for classes.
        /// </summary>
        public T Load<T>(string resourceName) =>
            Json.TryGetValue(System.IO.Path.GetFileName(resourceName), out var json) ? JsonConvert.DeserializeObject<T>(json) : default(T);
    }
}
