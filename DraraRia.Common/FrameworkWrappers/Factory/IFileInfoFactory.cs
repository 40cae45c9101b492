/*
 * Creates a FileInfo for a file name; the interface carries the IocFactory attribute.
 */
using System.IO;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.Common.FrameworkWrappers.Factory
{
    [IocFactory]
    public interface IFileInfoFactory
    {
        FileInfo Create(string fileName);
    }
}
