// Stand-in for the agency settings server and the GIS file check (not the real service): a small
// HttpListener that answers the GET requests the repositories build, computed from a data folder.
// Usage: mono AgencySettingsServer.exe DATA PREFIX   (PREFIX e.g. http://127.0.0.1:8080/)
// Point AgencySettingsEndpoint at PREFIX and GisDataEndpoint at PREFIX + "GisData/".
//
// DATA layout and answers:
//   (any)                                    TestConnectionToServer                -> 200
//   Profiles/<agencyId>/<profileId>.json     <agencyId>/<profileId>                -> the file, 404 when missing
//   AgencySettings/<agencyId>/<name>.json    AgencySettings/<agencyId>             -> {"<name>": "<file text>", ...}, 404 when missing
//   CommonSettings.json                      GetCommonSettingsAsync                -> the file, 404 when missing
//   LabelProperties/<x>LabelProperties.json  GetDefaultLabelPropertiesAsync        -> {"<x>LabelProperties": "<file text>", ...}
//   GisData/<fileName>                       GisData/<fileName>/<localSize>        -> 404 no file, 304 same size, 200 changed
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace AgencySettingsServer
{
    /// <summary>
    /// Serves the agency settings and the GIS size check from a data folder until stopped.
    /// </summary>
    public class SettingsServer : IDisposable
    {
        private readonly string dataFolder;
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefixPath;

        public SettingsServer(string dataFolder, string prefix)
        {
            this.dataFolder = dataFolder;
            prefixPath = new Uri(prefix).AbsolutePath;
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) {IsBackground = true}.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static void Main(string[] args)
        {
            using (new SettingsServer(args[0], args[1]))
            {
                Console.WriteLine("Serving " + args[0] + " on " + args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var parts = context.Request.Url.AbsolutePath.Substring(prefixPath.Length).Split('/')
                .Select(Uri.UnescapeDataString).ToArray();
            string body = null;
            var status = HttpStatusCode.NotFound;
            if (parts.Length == 1 && parts[0] == "TestConnectionToServer")
            {
                body = "true";
            }
            else if (parts.Length == 1 && parts[0] == "GetCommonSettingsAsync")
            {
                body = ReadFile("CommonSettings.json");
            }
            else if (parts.Length == 1 && parts[0] == "GetDefaultLabelPropertiesAsync")
            {
                body = FilesAsJson("LabelProperties", "*LabelProperties.json");
            }
            else if (parts.Length == 2 && parts[0] == "AgencySettings")
            {
                body = FilesAsJson(Path.Combine("AgencySettings", parts[1]), "*.json");
            }
            else if (parts.Length == 3 && parts[0] == "GisData")
            {
                var file = new FileInfo(Path.Combine(dataFolder, "GisData", parts[1]));
                if (file.Exists)
                    status = file.Length.ToString() == parts[2] ? HttpStatusCode.NotModified : HttpStatusCode.OK;
            }
            else if (parts.Length == 2)
            {
                body = ReadFile(Path.Combine("Profiles", parts[0], parts[1] + ".json"));
            }

            if (body != null) status = HttpStatusCode.OK;
            context.Response.StatusCode = (int) status;
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// One JSON object of file base name to file text, or null when the folder is missing.
        /// </summary>
        private string FilesAsJson(string folder, string pattern)
        {
            var path = Path.Combine(dataFolder, folder);
            if (!Directory.Exists(path)) return null;
            return JsonConvert.SerializeObject(Directory.GetFiles(path, pattern).OrderBy(f => f)
                .ToDictionary(Path.GetFileNameWithoutExtension, File.ReadAllText));
        }

        private string ReadFile(string relativePath)
        {
            var path = Path.Combine(dataFolder, relativePath);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    Answer(listener.GetContext());
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException ||
                                           ex is InvalidOperationException)
                {
                    // The listener was closed.
                }
            }
        }
    }
}
