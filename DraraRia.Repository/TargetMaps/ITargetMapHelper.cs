/*
 * Contract for deciding which target map paths and files to include, from address fields and
 * per-folder exclusions.
 */
using DraraRia.Model;

namespace DraraRia.Repository.TargetMaps
{
    public interface ITargetMapHelper
    {
        void LoadExclusionsForFolder(string filePath);
        bool ShouldAddAllFiles(AddressFields addressFields);
        bool ShouldAddFile(AddressFields addressFields);
        bool ShouldAddPath(string path);
        bool ShouldExcludeFile(string file);
    }
}
