/*
 * Forwards each IPath member unchanged to the matching static System.IO.Path method, so callers
 * such as RuntimeSettings and FilesystemHelper receive the path API as an interface.
 */
using System.IO;

namespace DraraRia.Common.FrameworkWrappers
{
    public interface IPath
    {
        string Combine(params string[] parts);
        string GetDirectoryName(string fullFilePath);
        string GetExtension(string filename);
        string GetFileName(string fullFilePath);
        string GetFileNameWithoutExtension(string filename);
        char[] GetInvalidFileNameChars();
        bool HasExtension(string path);
        bool IsPathRooted(string path);
    }

    public class PathImpl : IPath
    {
        /// <summary>
        /// A rooted later part makes Path.Combine drop everything before it, e.g. "C:\a" and "D:\b"
        /// give "D:\b".
        /// </summary>
        public string Combine(params string[] pathParts)
        {
            return Path.Combine(pathParts);
        }

        /// <summary>
        /// Returns the folder part, e.g. "C:\App\Main.exe" gives "C:\App"; a root such as "C:\"
        /// gives null.
        /// </summary>
        public string GetDirectoryName(string fullFilePath)
        {
            return Path.GetDirectoryName(fullFilePath);
        }

        /// <summary>
        /// The result keeps its dot: "roads.geodatabase" gives ".geodatabase".
        /// </summary>
        public string GetExtension(string filename)
        {
            return Path.GetExtension(filename);
        }

        public string GetFileName(string fullFilePath)
        {
            return Path.GetFileName(fullFilePath);
        }

        public string GetFileNameWithoutExtension(string filename)
        {
            return Path.GetFileNameWithoutExtension(filename);
        }

        public char[] GetInvalidFileNameChars()
        {
            return Path.GetInvalidFileNameChars();
        }

        public bool HasExtension(string path)
        {
            return Path.HasExtension(path);
        }

        public bool IsPathRooted(string path)
        {
            return Path.IsPathRooted(path);
        }
    }
}
