using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraraRia.Common;
using DraraRia.Model;
using DraraRia.Model.Settings;

namespace DraraRia.Repository.TargetMaps
{
    public class TargetMapRepository : ITargetMapRepository
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IFilesystemHelper filesystemHelper;
        private readonly ITargetMapHelper targetMapHelper;

        private string commonName;

        public TargetMapRepository(IFilesystemHelper filesystemHelper, IApplicationSettings applicationSettings, ITargetMapHelper targetMapHelper)
        {
            this.filesystemHelper = filesystemHelper;
            this.applicationSettings = applicationSettings;
            this.targetMapHelper = targetMapHelper;
        }

        public IEnumerable<TargetMap> GetTargetMaps(string address, string city)
        {
            return LoadTargetMaps(address, city);
        }

        public string CommonName
        {
            get { return commonName; }
            set { commonName = value; }
        }

        private void AddAllFilesFromDirectory(string folderFullPath, IList<TargetMap> targetMaps,
            SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            // Exclusions are shared state in the helper and are reloaded for this folder before
            // its files are enumerated.
            targetMapHelper.LoadExclusionsForFolder(folderFullPath);
            foreach (var fileFullPath in GetFiles(folderFullPath, searchOption))
            {
                var targetMap = CreateTargetMap(filesystemHelper.GetFileNameWithoutExtension(fileFullPath), fileFullPath);
                // Uniqueness is by full file path, so a file reached by both the folder match and
                // a recursive pass is listed once.
                if (TargetMapIsUnique(targetMap, targetMaps))
                {
                    targetMaps.Add(targetMap);
                }
            }
        }

        private void AddFile(string fullPathToFile, string formattedAddress, string formattedCity, IList<TargetMap> targetMaps, string filenameWithoutExtension)
        {
            // Callers only pass names containing a tilde, so parts has at least two entries and
            // parts[1] is safe here.
            var parts = filenameWithoutExtension.Split('~');
            var formattedPrefix = StripSpacesAndUnderscores(parts[0]).ToUpper();
            var formattedSuffix = StripSpacesAndUnderscores(parts[1]).ToUpper();
            var addressFields = new AddressFields(formattedAddress, formattedCity, formattedPrefix, formattedSuffix);

            if (targetMapHelper.ShouldAddFile(addressFields))
            {
                // With a third tilde-separated part, that part becomes the display name; otherwise
                // the prefix is shown.
                var displayName = parts.Length >= 3 ? parts[2].Trim() : parts[0];
                var targetMap = CreateTargetMap(displayName, fullPathToFile);
                if (TargetMapIsUnique(targetMap, targetMaps))
                {
                    targetMaps.Add(targetMap);
                }
            }
        }

        private void AddTargetMapFromFile(string fullPathToFile, string formattedAddress, string formattedCity, IList<TargetMap> targetMaps)
        {
            var filenameWithoutExtension = filesystemHelper.GetFileNameWithoutExtension(fullPathToFile);
            if (filenameWithoutExtension.Contains('~'))
            {
                //  If filename contains tilde, then add it to target maps.
                AddFile(fullPathToFile, formattedAddress, formattedCity, targetMaps, filenameWithoutExtension);
            }
        } 

        private TargetMap CreateTargetMap(string displayName, string fileName)
        {
            return new TargetMap {DisplayName = displayName, FileName = fileName};
        }

        /// <summary>
        /// Any exception during enumeration is caught and logged, and the files gathered before it
        /// are still returned.
        /// </summary>
        private List<string> GetFiles(string path, SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            //  Enumerates the files for a given path.
            //  Enumeration fails if the user is not authorized to access all files; the error is only logged.
            var files = new List<string>();
            try
            {
                foreach (var file in filesystemHelper.EnumerateFiles(path, searchOption))
                {
                    var filename = filesystemHelper.GetFileName(file);
                    //  Exclude all files that should be ignored.
                    if (!targetMapHelper.ShouldExcludeFile(filename))
                    {
                        files.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return files; 
        }

        private IEnumerable<string> GetTargetMapSearchPaths()
        {
            var paths = new List<string>();

            foreach (var path in applicationSettings.TargetMapSettings.TargetMapPaths)
            {
                if (targetMapHelper.ShouldAddPath(path))
                {
                    paths.Add(path);
                }
            }
            // Paths are already de-duplicated by the settings, but the comparison is exact and
            // case-sensitive.
            return paths.Distinct();
        }

        private IEnumerable<TargetMap> LoadTargetMaps(string address, string city)
        {
            //  Get the paths to search
            var filePaths = GetTargetMapSearchPaths();

            var targetMaps = new List<TargetMap>();
            // CommonName is reset on each search, because matched folders append to it.
            CommonName = "";
            
            //  Searches all root directories specified by user.
            foreach (var folderFullPath in filePaths)
            {
                //  Verify drive exists and is ready (not a mapped network drive that is unavailable).
                if (!filesystemHelper.DirectoryExists(folderFullPath)) continue;

                //  Search current folder for target maps.
                SearchFolderForTargetMaps(folderFullPath, address, city, targetMaps);
            }
            return targetMaps;
        }

        private void SearchFolderForTargetMaps(string folderFullPath, string address, string city, IList<TargetMap> targetMaps, bool includeAllFilesInSubdirectories = false)
        {
            //  This function performs a depth-first search.
            //  For each folderFullPath, clean up the inputs and get the folder name.
            //  If the folder's name contains a tilde, then parse the prefix and suffix.
            //     If the folder's prefix or suffix matches a criteria (discussed below), then search in the FolderPath and all SubDirectories.
            //     Folders matching the criteria create a new TargetMap whose display name is the tilde-separated Display Name 
            //     with all sub-directories added to the Display Name.
            //  If the folder's name does NOT conform to the Prefix = Suffix criteria, then create a TargetMap from each file 
            //    in the current directory that has a tilde that matches the Search criteria.
            //  Next, for each sub-directory within the current folder, recursively search directories that do NOT match the 
            //    search criteria for target Map files.

            //  Strip and Spaces and underscores
            var formattedAddress = StripSpacesAndUnderscores(address).ToUpper();
            var formattedCity = StripSpacesAndUnderscores(city).ToUpper();
            var folderName = filesystemHelper.GetFolderName(folderFullPath);

            // A folder name with a number range expands to one name per house number; any one of
            // them matching makes the whole folder match.
            foreach (var modifiedFolderName in GetModifiedFolderNames(folderName))
            {
                //  If this directory contains a tilde, then we are at the target map directory.
                //  Populate the TargetMaps collection with target maps from this directory.
                if (!modifiedFolderName.Contains("~")) continue;

                //  If current folder conforms to search criteria, then add all target map files to display collection.
                var parts = modifiedFolderName.Split('~');

                //  LORVOTOR NOTE: Modifications were made to allow files to spill into the sub-directory even when the Prefix <> Suffix.
                //  Each sub directory shares the same common name (I-80 Hercules, for example).  Each directory gets 
                //  the same "pass".  The file will show up in the Target Map list if any part of the filename matches
                //  the entered address.  This functionality is requested by LORVOTOR.
                var formattedPrefix = StripSpacesAndUnderscores(parts[0]).ToUpper();
                var formattedSuffix = StripSpacesAndUnderscores(parts[1]).ToUpper();

                var addressFields = new AddressFields(formattedAddress, formattedCity, formattedPrefix, formattedSuffix);
                // includeAllFilesInSubdirectories is true on recursive calls below a matched
                // folder, so every subfolder of a match takes all its files.
                if (targetMapHelper.ShouldAddAllFiles(addressFields) || includeAllFilesInSubdirectories)
                {
                    //  LORVOTOR NOTE: This adds all files regardless of whether they have tilde - Includes all sub folders recursively in the call.
                    AddAllFilesFromDirectory(folderFullPath, targetMaps, SearchOption.AllDirectories);

                    //  Append the folder's third tilde-separated part to the common name.
                    if (parts.Length > 2)
                    {
                        // Names are joined with " - ", for example "A" then "B" gives "A - B".
                        CommonName = CommonName + (CommonName.Trim() == "" ? "" : " - ") + parts[2].ToUpper();
                    }

                    //  Include all files one more time (includes all sub directories in call).
                    foreach (var directory in filesystemHelper.GetDirectories(folderFullPath))
                    {
                        SearchFolderForTargetMaps(directory, address, city, targetMaps, true);
                    }
                    // Returning here stops the non-matching search below, so files in a matched
                    // folder are not filtered by their own tilde names.
                    return;
                }
            }

            //  We are not at the target map directory - Add files to target maps and drill into directories to find target maps directory.
            targetMapHelper.LoadExclusionsForFolder(folderFullPath);
            // Only this folder's files, under this folder's exclusions; the loop below recurses
            // into each subdirectory.
            foreach (var file in GetFiles(folderFullPath))
            {
                AddTargetMapFromFile(file, formattedAddress, formattedCity, targetMaps);
            }

            foreach (var directory in filesystemHelper.GetDirectories(folderFullPath))
            {
                SearchFolderForTargetMaps(directory, address, city, targetMaps);
            }
        }

        private List<string> GetModifiedFolderNames(string folderName)
        {
            //  LORVOTOR Specific Modifications:
            //  Expand folder names that contain "#'s TO #'s" into individual parts.  If the EVEN or ODD
            //  value has been set for a folder, omit the appropriate numbers.
            //  This code section can act as a template when embedding local functionality within the target map model.
            //  Local functionality can be enhanced by acting on the target map file or folder name.

            var modifiedFolderNames = new List<string>();

            //  Folders without " TO " in their name return here after adding the original folderName.
            if (!folderName.ToUpper().Contains(" TO "))
            {
                //  Return the original folder name, which was not touched in this section.
                modifiedFolderNames.Add(folderName);
                return modifiedFolderNames;
            }

            try
            {
                //  If embedded O (for ODD) or E (for EVEN) exist in (), then separate out.
                var oddEvenFilter = "";
                if (folderName.Contains("(") && folderName.Contains(")"))
                {
                    var startPosition = folderName.IndexOf("(", StringComparison.Ordinal);
                    var endPosition = folderName.IndexOf(")", startPosition, StringComparison.Ordinal);
                    // Only the first character inside the parentheses is kept, for example "(Odd)"
                    // gives "O".
                    var oddEvenFilterText = folderName.Substring(startPosition + 1, endPosition - 1 - startPosition);
                    oddEvenFilter = oddEvenFilterText[0].ToString().ToUpper();

                    //  Update folder name
                    folderName = folderName.Substring(0, startPosition) + folderName.Substring(endPosition + 1);
                }

                var parts = folderName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                int lowerLimit;
                int upperLimit;

                // The expected form is "<low> TO <high> <street...>", for example "100 TO 104 MAIN
                // ST" gives "100 MAIN ST", "101 MAIN ST" and so on up to "104 MAIN ST".
                if (int.TryParse(parts[0], out lowerLimit) && int.TryParse(parts[2], out upperLimit))
                {
                    // If the numbers do not parse, the result is empty, so the folder never
                    // matches by name.
                    parts.RemoveRange(0, 3);

                    var streetName = String.Join(" ", parts.ToArray());

                    for (int folderNumber = lowerLimit; folderNumber <= upperLimit; folderNumber++)
                    {
                        //  if Folder = Odd and Criteria is EVEN, then Get Out of Dodge.
                        if (folderNumber%2 == 1 && oddEvenFilter == "E")
                        {
                            continue;
                        }
                        //  if Folder = Even and Criteria is ODD, then Get Out of Dodge.
                        if (folderNumber%2 == 0 && oddEvenFilter == "O")
                        {
                            continue;
                        }

                        var newFolderName = String.Format("{0} {1}", folderNumber, streetName);
                        modifiedFolderNames.Add(newFolderName);
                    }
                }
            }
            catch
            {
                //  Something is wrong with the filename format; so we fail.
                //  Most likely cause is using the abbreviation for boulevard "BL", which screws up 
                //  the parsing of the file name by the tilde (~) delimiter.
                //  No action taken on failure other than to sweep it under the rug.
            }

            return modifiedFolderNames;
        }

        private string StripSpacesAndUnderscores(string input)
        {
            // Matching ignores spaces and underscores on both sides, so "MAIN_ST" and "Main St"
            // compare equal once upper-cased.
            return input.Replace(" ", string.Empty).Replace("_", string.Empty);
        }

        private bool TargetMapIsUnique(TargetMap targetMap, IList<TargetMap> targetMaps)
        {
            //  Ensures target maps do not include duplicate files.
            return targetMaps.All(p => p.FileName != targetMap.FileName);
        }
    }
}
