/*
 * Immutable snapshot of one file's transfer: the bytes received so far out of the total, from
 * which the list item computes its percentage.
 */
namespace DraraRia.ViewModel.DownloadProgress
{
    public class FileDownloadProgressInfo
    {
        public FileDownloadProgressInfo(string fileName, 
            long totalBytes, long receivedBytes)
        {
            FileName = fileName;
            TotalBytes = totalBytes;
            ReceivedBytes = receivedBytes;
        }

        public string FileName { get; }
        public long ReceivedBytes { get; }
        public long TotalBytes { get; }
    }
}
