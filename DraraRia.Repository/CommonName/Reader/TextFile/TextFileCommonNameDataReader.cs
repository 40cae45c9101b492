/*
 * Turns each line of one configured text file into common-name records. The first field holds
 * comma-separated names, the next two hold an address and a city, and an optional trailing pair of
 * fields holds a latitude and a longitude. Fields are split on semicolon, tilde or tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model;
using DraraRia.Model.Settings;

namespace DraraRia.Repository.CommonName.Reader.TextFile
{
    /// <summary>
    /// Reads the file named by the CommonNameDataFile app setting, a relative name beside the
    /// program; with no such setting or file the list stays empty.
    /// </summary>
    public class TextFileCommonNameDataReader : CommonNameDataReader, ITextFileCommonNameDataReader
    {
        private static readonly string[] Delimiters = {";", "~", "\t"};

        private readonly IAppConfigRepository appConfigRepository;
        private readonly IAssembly assembly;
        private readonly IFile file;
        private readonly IPath path;

        public TextFileCommonNameDataReader(IAppConfigRepository appConfigRepository, IPath path,
            IAssembly assembly, IFile file)
        {
            this.appConfigRepository = appConfigRepository;
            this.path = path;
            this.assembly = assembly;
            this.file = file;
        }

        /// <summary>
        /// Returns one record per name in the first field, all sharing the same address, city and
        /// coordinate. Example: "Town Hall,City Hall;1 Main St;Springfield;40.1;-75.2" gives two
        /// records with address "1 Main St", city "Springfield" and coordinate 40.1, -75.2. Any
        /// exception drops the line, so a line with only one field (index Length - 2 is then
        /// negative) yields nothing.
        /// </summary>
        private static List<Model.CommonName> CreateCommonName(string line)
        {
            var collectedNames = new List<Model.CommonName>();
            try
            {
                var addressString = "";
                var cityString = "";
                GpsCoordinate coordinate = new GpsCoordinate
                    {Latitude = 0.0, Longitude = 0.0};

                var parts = line.Split(Delimiters, StringSplitOptions.None);
                var names = parts[0].Split(',');

                // Both of the last two fields must parse; otherwise the coordinate stays 0, 0 and
                // those fields are read as address and city.
                if (double.TryParse(parts[parts.Length - 2]?.Trim(), out var lat))
                    if (double.TryParse(parts[parts.Length - 1]?.Trim(), out var lon))
                    {
                        coordinate = new GpsCoordinate
                            {Latitude = lat, Longitude = lon};
                        // Drops the two coordinate fields so that the address and city indexes
                        // below are the same in either case.
                        parts = parts.Take(parts.Count() - 1).ToArray();
                        parts = parts.Take(parts.Count() - 1).ToArray();
                    }

                addressString = parts.Length >= 2 ? parts[1].Trim() : "";
                cityString = parts.Length >= 3 ? parts[2].Trim() : "";
                foreach (var name in names)
                {
                    var commonName = new Model.CommonName
                    {
                        Name = name.Trim(),
                        Address = addressString,
                        City = cityString
                    };
                    // GpsLocation is set only when both values are nonzero; empty name entries,
                    // such as one after a trailing comma, are still added.
                    if (coordinate.Latitude != 0 && coordinate.Longitude != 0)
                        commonName.GpsLocation = coordinate;
                    collectedNames.Add(commonName);
                }
            }
            catch
            {
                // ignored
            }

            return collectedNames;
        }

        protected override void CreateAndAddCommonName(string line)
        {
            foreach (var commonName in CreateCommonName(line)) CommonNames.Add(commonName);
        }

        /// <summary>
        /// Each line goes through CreateAndAddCommonName, which appends to the shared list that is
        /// returned.
        /// </summary>
        protected override IList<Model.CommonName> LoadCommonNamesInternal()
        {
            var fileName = appConfigRepository.GetValue(Constants.AppConfigKeys.CommonNameDataFileKey);
            if (string.IsNullOrEmpty(fileName)) return CommonNames;
            if (!path.IsPathRooted(fileName))
                fileName = path.Combine(path.GetDirectoryName(assembly.GetEntryAssemblyLocation()), fileName);
            if (file.Exists(fileName))
                foreach (var line in file.ReadAllLines(fileName)) CreateAndAddCommonName(line);
            return CommonNames;
        }
    }
}
