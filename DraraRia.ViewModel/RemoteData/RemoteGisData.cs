/*
 * Brings the local GIS cache up to date by downloading, in growing chunks, each file the remote
 * repository reports as updated, and resumes from any partial file already cached. The bulk update
 * fetches the file list and orders it by remote size. It starts one chunked download per file,
 * sends a progress message, awaits all the downloads and then sends a completed message. Each
 * finished download increments the shared completedCount and reports it against updateCount.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Common;
using DraraRia.Model;
using DraraRia.Repository.Cache;
using DraraRia.Repository.Remote;
using DraraRia.ViewModel.DownloadProgress;
using DraraRia.ViewModel.Message;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DraraRia.ViewModel.RemoteData
{
    public class RemoteGisData : IRemoteGisData
    {
        private readonly IGisDataCache gisDataCache;
        private readonly IRemoteGisRepository repository;
        private readonly IMessenger messenger;
        private readonly ICacheUpdateMessageFactory cacheUpdateMessageFactory;

        /// <summary>
        /// Read once at construction. It gates only the parameterless update, not the other two
        /// overloads.
        /// </summary>
        private readonly bool disableAutomaticGisUpdates;

        private int updateCount;
        private int completedCount;

        public RemoteGisData(IGisDataCache gisDataCache, IRemoteGisRepository remoteGisRepository, IRuntimeSettings runtimeSettings, IMessenger messenger, ICacheUpdateMessageFactory cacheUpdateMessageFactory)
        {
            this.repository = remoteGisRepository;
            this.messenger = messenger;
            this.cacheUpdateMessageFactory = cacheUpdateMessageFactory;
            this.gisDataCache = gisDataCache;
            this.disableAutomaticGisUpdates = runtimeSettings.DisableAutomaticGisUpdates;
        }

        public async Task UpdateCacheFromRemoteSourceAsync()
        {
            if (this.disableAutomaticGisUpdates)
            {
                return;
            }

            await this.UpdateCacheFromRemoteSourceAsync(null);
        }

        public async Task UpdateCacheFromRemoteSourceAsync(IProgress<CacheUpdateProgressInfo> overallProgress)
        {
            var updatedFiles = await this.repository.GetUpdatedFileListAsync();

            // Total used in progress messages; each run counts its own completed files.
            this.updateCount = updatedFiles.Count;
            this.completedCount = 0;

            List <Task> tasks = new List<Task>();

            // The smallest files come first, so their download tasks are created first.
            // GetFileSize is called once per file here and again inside each download.
            IEnumerable<string> sortedItems = updatedFiles.Select(p => new { FileName = p, Size = this.repository.GetFileSize(p) }).OrderBy(p => p.Size).Select(p => p.FileName);

            List<string> sortedUpdates = sortedItems.ToList();

            // An empty list sends neither a progress nor a completed message.
            if (sortedUpdates.Count > 0)
            {
                foreach (string fileName in sortedUpdates)
                {
                    tasks.Add(this.GetChunkedFileFromRemoteAsync(fileName, overallProgress, null));
                }

                // Sent after every download task has been started, so completedCount may already
                // include files that finished without yielding, such as zero-length ones.
                this.SendProgressMessage();

                await Task.WhenAll(tasks);

                this.SendCompletedMessage();
            }
        }

        private void SendCompletedMessage()
        {
            this.messenger.Send(this.cacheUpdateMessageFactory.CreateCompletedMessage());
        }

        /// <summary>
        /// Downloads one named file. It does not reset updateCount or completedCount and does not
        /// check the automatic-update setting.
        /// </summary>
        public async Task UpdateCacheFromRemoteSourceAsync(string fileName, IProgress<CacheUpdateProgressInfo> overallProgress, IProgress<FileDownloadProgressInfo> downloadProgress)
        {
            await this.GetChunkedFileFromRemoteAsync(fileName, overallProgress, downloadProgress);
        }

        private async Task GetChunkedFileFromRemoteAsync(string fileName, IProgress<CacheUpdateProgressInfo> overallProgress, IProgress<FileDownloadProgressInfo> fileProgress)
        {
            long remoteFileSize = this.repository.GetFileSize(fileName);

            // Starts at 256 KiB, or at the whole file size when the file is smaller. The first
            // loop pass doubles it at once, so a 100 KiB file is requested as one 200 KiB chunk.
            int chunkSize = 256 * 1024;

            if (remoteFileSize < chunkSize)
            {
                chunkSize = (int)remoteFileSize;
            }

            int maximumChunkSize = 16 * 1024 * 1024;

            long currentOffset = this.GetInitialOffset(fileName);

            int iterationCount = 0;

            while (currentOffset < remoteFileSize)
            {
                // Doubles on passes 0, 5, 10 and so on, capped at 16 MiB. From 256 KiB the
                // requests become 512 KiB, then 1 MiB from pass 5, and reach the cap at pass 25.
                if (iterationCount % 5 == 0)
                {
                    chunkSize = System.Math.Min(chunkSize * 2, maximumChunkSize);
                }

                using (MemoryStream outputStream = new MemoryStream(chunkSize))
                {
                    // Only a download starting from offset zero passes the still-empty buffer to
                    // the cache first. A resumed download skips this step and continues from the
                    // partial file's size.
                    if (currentOffset == 0)
                    {
                        await this.WriteDataToCache(fileName, outputStream);
                    }

                    Stream fileData = await this.GetDataFromRemote(fileName, outputStream, currentOffset, chunkSize);

                    await this.WriteDataToCache(fileName, fileData);

                    // Advances by the bytes actually returned, but never by more than the
                    // requested chunk size.
                    currentOffset += System.Math.Min(chunkSize, fileData.Length);

                    fileProgress?.Report(new FileDownloadProgressInfo(fileName, remoteFileSize, currentOffset));
                }

                iterationCount++;
            }

            // Reached once the offset reaches the remote size. For a zero-length file this happens
            // at once, and the file is confirmed without any chunk request.
            this.completedCount++;

            this.SendProgressMessage();

            overallProgress?.Report(new CacheUpdateProgressInfo(fileName));

            this.gisDataCache.ConfirmDownloadComplete(fileName);
        }

        private void SendProgressMessage()
        {
            this.messenger.Send(this.cacheUpdateMessageFactory.CreateProgressMessage(this.updateCount, this.completedCount));
        }

        private async Task<Stream> GetDataFromRemote(string fileName, MemoryStream outputStream, long currentOffset, int chunkSize)
        {
            return await this.repository.GetRemoteFileChunkAsync(fileName, outputStream, currentOffset, chunkSize);
        }

        private long GetInitialOffset(string fileName)
        {
            long currentOffset = 0;

            if (this.gisDataCache.PartialFileExists(fileName))
            {
                currentOffset = this.gisDataCache.GetPartialFileSize(fileName);
            }

            return currentOffset;
        }

        private async Task WriteDataToCache(string fileName, Stream outputStream)
        {
            await this.gisDataCache.WriteChunkToCacheAsync(fileName, outputStream);
        }
    }
}
