/*
 * Every method forwards straight to the matching static System.IO.File call, keeping its results
 * and exceptions.
 */
using System.IO;

namespace DraraRia.Common.FrameworkWrappers
{
    /// <summary>
    /// Mirrors System.IO.File so that file access can be replaced in tests.
    /// </summary>
    public class FileImpl : IFile
    {
        /// <summary>
        /// No exception is thrown when the file does not exist.
        /// </summary>
        public void Delete(string filename)
        {
            File.Delete(filename);
        }

        public bool Exists(string filename)
        {
            return File.Exists(filename);
        }

        /// <summary>
        /// Throws if the destination file already exists.
        /// </summary>
        public void Move(string source, string destination)
        {
            File.Move(source, destination);
        }

        public string[] ReadAllLines(string path)
        {
            return File.ReadAllLines(path);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Creates the file or overwrites all of its contents.
        /// </summary>
        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }
    }
}
