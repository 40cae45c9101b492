/*
 * Groups common file and folder queries behind IFilesystemHelper. Each call is passed through to
 * the injected IPath, IDirectory or IFile wrapper, except GetFolderName, which builds a
 * DirectoryInfo itself.
 */
using System.Collections.Generic;
using System.IO;
using DraraRia.Common.FrameworkWrappers;

namespace DraraRia.Common
{
    public interface IFilesystemHelper
    {
        string CombinePath(params string[] pathParts);
        bool DirectoryExists(string fullPath);
        IEnumerable<string> EnumerateFiles(string directoryPath, SearchOption searchOption = SearchOption.TopDirectoryOnly);
        bool FileExists(string fullPath);
        string[] GetDirectories(string directoryName);
        string GetExtension(string filename);
        string GetFileName(string fullFilePath);
        string GetFileNameWithoutExtension(string filename);
        string GetFolderName(string folderFullPath);
    }

    public class FilesystemHelper : IFilesystemHelper
    {
        /// <summary>
        /// Wildcard pattern handed to EnumerateFiles so that no file is filtered out by its name.
        /// </summary>
        private const string AllFilesPattern = "*.*";
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IPath path;

        /// <summary>
        /// The three wrappers are stored as given; none is checked for null here.
        /// </summary>
        public FilesystemHelper(IPath path, IDirectory directory, IFile file)
        {
            this.path = path;
            this.directory = directory;
            this.file = file;
        }

        public string CombinePath(params string[] pathParts)
        {
            return path.Combine(pathParts);
        }

        public bool DirectoryExists(string fullPath)
        {
            return directory.Exists(fullPath);
        }

        /// <summary>
        /// The default searches only the given folder; passing SearchOption.AllDirectories asks for
        /// subfolders too.
        /// </summary>
        public IEnumerable<string> EnumerateFiles(string directoryPath, SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            return directory.EnumerateFiles(directoryPath, AllFilesPattern, searchOption);
        }

        public bool FileExists(string fullPath)
        {
            return file.Exists(fullPath);
        }

        public string[] GetDirectories(string directoryName)
        {
            return directory.GetDirectories(directoryName);
        }

        public string GetExtension(string filename)
        {
            return path.GetExtension(filename);
        }

        public string GetFileName(string fullFilePath)
        {
            return path.GetFileName(fullFilePath);
        }

        public string GetFileNameWithoutExtension(string filename)
        {
            return path.GetFileNameWithoutExtension(filename);
        }

        /// <summary>
        /// Takes the last segment of the path without going through the wrappers, e.g.
        /// "C:\Maps\County" gives "County"; the folder need not exist.
        /// </summary>
        public string GetFolderName(string folderFullPath)
        {
            return new DirectoryInfo(folderFullPath).Name;
        }
    }
}
