// Stand-in for the AutoUpdater.NET package, which no registry here serves: a plain updater with only the members
// GarteNor calls. Start reads the update manifest and opens its download when the manifest names a newer version.
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    /// <summary>
    /// Checks an update manifest of the form &lt;item&gt;&lt;version&gt;1.2.0.0&lt;/version&gt;&lt;url&gt;...&lt;/url&gt;&lt;/item&gt;.
    /// </summary>
    public static class AutoUpdater
    {
        /// <summary>
        /// Whether the user may skip an offered update; this stand-in offers no dialog, so it is only kept.
        /// </summary>
        public static bool ShowSkipButton { get; set; } = true;

        /// <summary>
        /// Checks in the background; an unreachable address or an unreadable manifest is ignored.
        /// </summary>
        public static void Start(string appCast)
        {
            var installed = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version;
            Task.Run(() =>
            {
                try
                {
                    CheckForUpdate(appCast, installed);
                }
                catch (Exception)
                {
                    // No update is offered when the manifest cannot be had.
                }
            });
        }

        private static void CheckForUpdate(string appCast, Version installed)
        {
            string manifest;
            using (var client = new WebClient())
            {
                manifest = client.DownloadString(appCast);
            }

            var item = XDocument.Parse(manifest).Root;
            var version = new Version(item.Element("version").Value.Trim());
            var downloadUrl = item.Element("url").Value.Trim();

            if (version > installed)
            {
                Process.Start(downloadUrl);
            }
        }
    }
}
