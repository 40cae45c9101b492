/*
 * Each method passes its arguments unchanged to the System.IO.Directory method of the same name
 * and returns that method's result, so errors and edge cases are those of Directory.
 */
using System.Collections.Generic;
using System.IO;

namespace DraraRia.Common.FrameworkWrappers
{
    /// <summary>
    /// Mirrors System.IO.Directory so that folder access can be replaced in tests.
    /// </summary>
    public class DirectoryImpl : IDirectory
    {
        /// <summary>
        /// Creates every missing parent folder as well and does nothing when the folder already
        /// exists.
        /// </summary>
        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Yields paths lazily while they are enumerated, unlike GetFiles, which reads the whole
        /// listing into an array first.
        /// </summary>
        public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.EnumerateFiles(path, searchPattern, searchOption);
        }

        /// <summary>
        /// Returns both files and subfolders, for the top level only.
        /// </summary>
        public IEnumerable<string> EnumerateFileSystemEntries(string path)
        {
            return Directory.EnumerateFileSystemEntries(path);
        }

        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        public string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return Directory.GetFiles(path, searchPattern);
        }

        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetFiles(path, searchPattern, searchOption);
        }
    }
}
