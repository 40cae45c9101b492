/*
 * Pairs a GIS file name with its size, held as a long.
 */
namespace DraraRia.Model.RemoteData
{
    public class GisFileMetadata
    {
        public string FileName { get; set; }
        public long FileSize { get; set; }
    }
}
