/*
 * Collects common names from text files anywhere under the configured target map folders. A file
 * qualifies when its path, with spaces removed, ends in "CommonName.txt" or "CommonNames.txt"
 * (case-sensitive), so "Common Names.txt" counts too. Each line of each file is parsed into
 * records in the shared list. This reader calls System.IO directly and expects a different line
 * layout from the other text reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DraraRia.Model;
using DraraRia.Model.Settings;

namespace DraraRia.Repository.CommonName.Reader.TextFile
{
    public class TextFileFromTargetMapDirectoriesCommonNameDataReader : CommonNameDataReader, ICommonNameDataReader
    {
        private static readonly string[] Delimiters = {";", "\t"};

        private readonly IApplicationSettings applicationSettings;

        public TextFileFromTargetMapDirectoriesCommonNameDataReader(
            IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
        }

        /// <summary>
        /// A file under two listed folders, one nested in the other, is read twice.
        /// </summary>
        protected override IList<Model.CommonName> LoadCommonNamesInternal()
        {
            var searchPaths = GetTargetMapSearchPaths();
            var targetFiles = new List<string>();
            foreach (var folder in searchPaths)
            {
                var commonNameFile = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories)
                    .Where(s => s.Replace(" ", "").EndsWith("CommonName.txt") || s.Replace(" ", "").EndsWith("CommonNames.txt"));
                targetFiles.AddRange(commonNameFile.ToList());
            }

            foreach (var targetFile in targetFiles)
                foreach (var line in File.ReadAllLines(targetFile))
                    CreateAndAddCommonName(line);
            return CommonNames;
        }

        private IEnumerable<string> GetTargetMapSearchPaths()
        {
            var result = new List<string>();
            foreach (var folderPath in applicationSettings.TargetMapSettings.TargetMapPaths)
                if (Directory.Exists(folderPath))
                    result.Add(folderPath);
            // Distinct removes only identical path strings.
            return result.Distinct();
        }

        /// <summary>
        /// Layout: comma-separated names; then an optional field "address, city" (comma or ~); then
        /// an optional last field "lat,lon" (comma or ~), with fields split on semicolon or tab.
        /// Example: "Fire Station;\"12 Oak Rd, Riverton\";41.5,-72.3" gives name "Fire Station",
        /// address "12 Oak Rd", city "Riverton" and coordinate 41.5, -72.3, with the quotes
        /// stripped.
        /// </summary>
        protected override void CreateAndAddCommonName(string line)
        {
            try
            {
                var parts = line.Split(Delimiters, StringSplitOptions.None);
                var names = parts[0].Split(',');
                var addressString = "";
                var cityString = "";
                double lat = 0;
                double lon = 0;
                var latLonParts = parts[parts.Length - 1].Split(new[] {",", "~"}, StringSplitOptions.None);
                // If the first piece of the last field parses but there is no second piece, index
                // [1] throws and the line is dropped, e.g. "Name;123". If only the latitude
                // parses, lon stays 0 and no coordinate is attached.
                if (double.TryParse(latLonParts[0]?.Trim(), out lat))
                    if (double.TryParse(latLonParts[1]?.Trim(), out lon))
                        parts = parts.Take(parts.Count() - 1).ToArray();
                if (parts.Length > 1)
                {
                    var addressParts = parts[1].Split(new[] {",", "~"}, StringSplitOptions.None);
                    addressString = addressParts.Length >= 1 ? addressParts[0] : "";
                    cityString = addressParts.Length >= 2 ? addressParts[1] : "";
                    addressString = addressString.Replace("\"", "");
                    cityString = cityString.Replace("\"", "");
                }

                foreach (var name in names)
                {
                    var commonName = new Model.CommonName
                    {
                        Name = name.Trim(),
                        Address = addressString.Trim(),
                        City = cityString.Trim()
                    };
                    if (lat != 0 && lon != 0)
                        commonName.GpsLocation = new GpsCoordinate { Latitude = lat, Longitude = lon };
                    // Blank names, e.g. from a trailing comma, are skipped.
                    if (commonName.Name != "") CommonNames.Add(commonName);
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
