/*
 * Contract for remote GIS files: size lookup, whole or ranged download taking a stream parameter,
 * and a list of updated file names.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DraraRia.Repository.Remote
{
    public interface IRemoteGisRepository
    {
        long GetFileSize(string fileName);
        Task<Stream> GetRemoteFileAsync(string fileName, Stream stream);
        Task<Stream> GetRemoteFileChunkAsync(string fileName, Stream stream, long startOffset, long chunkSize);
        Task<IList<string>> GetUpdatedFileListAsync();
    }
}
