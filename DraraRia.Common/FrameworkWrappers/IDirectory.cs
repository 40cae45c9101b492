/*
 * Implementations are expected to behave like System.IO.Directory, as DirectoryImpl does.
 */
using System.Collections.Generic;
using System.IO;

namespace DraraRia.Common.FrameworkWrappers
{
    /// <summary>
    /// Wrapper over static directory calls so that tests can replace them.
    /// </summary>
    public interface IDirectory
    {
        void CreateDirectory(string path);
        IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption);
        IEnumerable<string> EnumerateFileSystemEntries(string path);
        bool Exists(string path);
        string[] GetDirectories(string path);
        /// <summary>
        /// Returns only the files directly in the folder.
        /// </summary>
        string[] GetFiles(string path);
        string[] GetFiles(string path, string searchPattern);
        /// <summary>
        /// The searchOption decides whether subfolders are searched too.
        /// </summary>
        string[] GetFiles(string path, string searchPattern, SearchOption searchOption);
    }
}
