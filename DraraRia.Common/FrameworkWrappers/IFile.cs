/*
 * File operations keyed by path: delete, existence test, move, and whole-file text reading and
 * writing.
 */
namespace DraraRia.Common.FrameworkWrappers
{
    public interface IFile
    {
        void Delete(string filename);
        bool Exists(string filename);
        void Move(string source, string destination);
        string[] ReadAllLines(string path);
        string ReadAllText(string path);
        void WriteAllText(string path, string contents);
    }
}
