/*
 * Names one file; each report counts as one more finished file toward overall download progress.
 */
namespace DraraRia.ViewModel.DownloadProgress
{
    public class CacheUpdateProgressInfo
    {
        public CacheUpdateProgressInfo(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }
}
