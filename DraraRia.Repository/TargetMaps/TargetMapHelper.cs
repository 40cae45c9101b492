using System.Collections.Generic;
using System.IO;
using DraraRia.Common;

namespace DraraRia.Repository.TargetMaps
{
    /// <summary>
    /// Exclusion lists are static, so every instance shares them and each call to
    /// LoadExclusionsForFolder replaces them.
    /// </summary>
    public class TargetMapHelper : ITargetMapHelper
    {
        private const string ExcludeFileName = "FilesToIgnore.txt";
        private const string IgnoreFileSuffix = "FilesToIgnore.txt";
        private static readonly IList<string> ExcludedExtensions;
        private static readonly IList<string> ExcludedFiles;

        private readonly IFilesystemHelper filesystemHelper;

        static TargetMapHelper()
        {
            ExcludedExtensions = new List<string>();
            ExcludedFiles = new List<string>();
        }

        public TargetMapHelper(IFilesystemHelper filesystemHelper)
        {
            this.filesystemHelper = filesystemHelper;
        }

        public void LoadExclusionsForFolder(string filePath)
        {
            // Clearing first means exclusions apply only to the most recently loaded folder, not
            // to its parents.
            ExcludedExtensions.Clear();
            ExcludedFiles.Clear();

            //  Look for files to ignore.
            var ignoreFile = filesystemHelper.CombinePath(filePath, ExcludeFileName);
            if (filesystemHelper.FileExists(ignoreFile))
            {
                using (var streamReader = new StreamReader(ignoreFile))
                {
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        if (IsFileExtension(line))
                        {
                            //  This file has an extension.  Filter based upon extension only, not the file name
                            ExcludedExtensions.Add(line.Replace("*", ""));
                        }
                        else
                        {
                            //  This is a complete filename.  Filter by name.
                            ExcludedFiles.Add(line);
                        }
                    }
                }
            }
        }

        public bool ShouldAddAllFiles(AddressFields addressFields)
        {
            // The city must equal the suffix before the prefix is looked at.
            if (!string.Equals(addressFields.FormattedSuffix, addressFields.FormattedCity))
            {
                return false;
            }

            if (string.Equals(addressFields.FormattedPrefix, addressFields.FormattedAddress))
            {
                return true;
            }

            //  Check to see if the prefix is an #ALL.  If folder is #ALL, then check for the ALL match.
            if (addressFields.FormattedPrefix.EndsWith("#ALL"))
            {
                var uniqueFolderNumber = addressFields.FormattedAddress.Split('#')[0];
                var uniquePrefixNumber = addressFields.FormattedPrefix.Split('#')[0];
                return uniqueFolderNumber == uniquePrefixNumber;
            }
            //  If neither, then return false.
            return false;
        }

        public bool ShouldAddFile(AddressFields addressFields)
        {
            //  Stop immediately if suffix is not a match.
            if (!string.Equals(addressFields.FormattedSuffix, addressFields.FormattedCity))
            {
                return false;
            }
            //  Return true if the prefix is a match.
            if (string.Equals(addressFields.FormattedPrefix, addressFields.FormattedAddress))
            {
                return true;
            }
            //  Check to see if the prefix is an #ALL.  If folder is #ALL, then check for the ALL match.
            if (addressFields.FormattedPrefix.EndsWith("#ALL"))
            {
                var uniqueFolderNumber = addressFields.FormattedAddress.Split('#')[0];
                var uniquePrefixNumber = addressFields.FormattedPrefix.Split('#')[0];
                return uniqueFolderNumber == uniquePrefixNumber;
            }
            //  If neither, then return false.
            return false;
        }

        /// <summary>
        /// Paths that do not exist at load time are dropped, so an unavailable drive leaves them
        /// out of the search.
        /// </summary>
        public bool ShouldAddPath(string path)
        {
            return filesystemHelper.DirectoryExists(path);
        }

        public bool ShouldExcludeFile(string file)
        {
            return FileIsExcluded(file) || ExtensionIsExcluded(file) || FileIsIgnoreFile(file);
        }

        private static bool FileIsExcluded(string file)
        {
            return ExcludedFiles != null && ExcludedFiles.Contains(file);
        }

        private static bool FileIsIgnoreFile(string file)
        {
            // The ignore list file itself is never shown as a map, under whichever name ends with
            // that suffix.
            return file.EndsWith(IgnoreFileSuffix);
        }

        private static bool IsFileExtension(string line)
        {
            //  Excluded file extensions must start with a dot for the DB5 scheme.  The file extensions for
            //  all other schemes are expected to start with an asterisk and a dot ("*.").
            return line.StartsWith("*.") || line.StartsWith(".");
        }

        private bool ExtensionIsExcluded(string file)
        {
            return ExcludedExtensions != null && ExcludedExtensions.Contains(filesystemHelper.GetExtension(file));
        }
    }

    public class AddressFields
    {
        public AddressFields(string formattedAddress, string formattedCity, string formattedPrefix, string formattedSuffix)
        {
            FormattedAddress = formattedAddress;
            FormattedCity = formattedCity;
            FormattedPrefix = formattedPrefix;
            FormattedSuffix = formattedSuffix;
        }

        public string FormattedAddress { get; }

        public string FormattedCity { get; }

        public string FormattedPrefix { get; }

        public string FormattedSuffix { get; }
    }
}
