/*
 * Progress message for a cache download. Its Message text reports completed and total file counts;
 * for 3 of 10 it reads "Downloading updated mapping files (3 of 10 completed)".
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class CacheUpdateProgressMessage : MessageBase
    {
        private readonly int completedFiles;
        private readonly int totalFiles;

        public CacheUpdateProgressMessage(int totalFiles, int completedFiles)
        {
            this.totalFiles = totalFiles;
            this.completedFiles = completedFiles;
        }

        public string Message =>
            string.Format("Downloading updated mapping files ({0} of {1} completed)", completedFiles, totalFiles);
    }
}
