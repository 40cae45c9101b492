/*
 * Manages a folder of downloaded GIS files. A download is built up by appending chunks to a
 * "<name>.part" file in the cache folder, renamed to its plain name once confirmed, and later
 * moved into the GIS data folder. Whole files can also be written straight under their final name.
 * Every path is the cache folder from the runtime settings joined with the given name, so callers
 * pass bare file names. Anything ending in ".part" counts as incomplete and is ignored by the
 * cache check and by the move into the data folder.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Common.FrameworkWrappers.Factory;
using DraraRia.Model.Settings;

namespace DraraRia.Repository.Cache
{
    public class GisDataCache : IGisDataCache
    {
        private const string PartialDownloadMarker = "part";

        public GisDataCache(IApplicationSettings applicationSettings,
            IRuntimeSettings runtimeSettings, IDirectory directory, IFile file, IPath path,
            IFileInfoFactory fileInfoFactory)
        {
            this.applicationSettings = applicationSettings;
            this.runtimeSettings = runtimeSettings;
            this.directory = directory;
            this.file = file;
            this.path = path;
            this.fileInfoFactory = fileInfoFactory;
        }

        /// <summary>
        /// Renames the .part file to the final name; with no partial file this does nothing, so a
        /// second call is harmless.
        /// </summary>
        public void ConfirmDownloadComplete(string fileName)
        {
            var fullName = GetFullName(fileName);
            var partialFileName = GetPartialFileName(fileName);
            if (file.Exists(partialFileName)) file.Move(partialFileName, fullName);
        }

        /// <summary>
        /// Files are moved rather than copied: each listed, complete file at any depth under the
        /// cache folder leaves the cache.
        /// </summary>
        public void CopyFilesFromCache()
        {
            CopyFilesFromCacheRecursive(runtimeSettings.GisCacheFolder);
        }

        /// <summary>
        /// Length of the .part file as it now stands, that is, how many bytes have been appended so
        /// far.
        /// </summary>
        public long GetPartialFileSize(string fileName)
        {
            var partialFileName = GetPartialFileName(fileName);
            return fileInfoFactory.Create(partialFileName).Length;
        }

        /// <summary>
        /// Only the top level of the cache folder is checked, and subfolders count as entries too;
        /// any entry whose name does not end in ".part" makes this true.
        /// </summary>
        public bool HasCachedFiles()
        {
            var folderPath = runtimeSettings.GisCacheFolder;
            return directory.Exists(folderPath) &&
                   directory.EnumerateFileSystemEntries(folderPath).Any(IsCompleteDownload);
        }

        /// <summary>
        /// Creates the cache folder as a side effect, so this can be called before any write.
        /// </summary>
        public bool PartialFileExists(string fileName)
        {
            CreateCacheFolderIfMissing();
            var partialFileName = GetPartialFileName(fileName);
            return file.Exists(partialFileName);
        }

        /// <summary>
        /// Rewinds data before copying, so the whole stream is appended on each call and it must be
        /// seekable; FileMode.Append creates the .part file on the first chunk.
        /// </summary>
        public async Task WriteChunkToCacheAsync(string fileName, Stream data)
        {
            CreateCacheFolderIfMissing();
            var partialFileName = GetPartialFileName(fileName);
            data.Position = 0;
            using (var fileStream = new FileStream(partialFileName, FileMode.Append))
            {
                await data.CopyToAsync(fileStream);
            }
        }

        /// <summary>
        /// Writes the complete file under its final name with no .part stage; FileMode.Create
        /// truncates any file already there.
        /// </summary>
        public void WriteToCache(string fileName, Stream data)
        {
            CreateCacheFolderIfMissing();
            var fullName = GetFullName(fileName);

            data.Position = 0;
            using (var fileStream = new FileStream(fullName, FileMode.Create))
            {
                data.CopyTo(fileStream);
            }
        }

        /// <summary>
        /// An existing destination is deleted first and its folder is created if needed; the source
        /// is moved, so it is gone from the cache afterwards.
        /// </summary>
        private void CopyFileFromCache(string source, string destination)
        {
            if (file.Exists(destination)) file.Delete(destination);
            var directory = path.GetDirectoryName(destination);
            if (!this.directory.Exists(directory)) this.directory.CreateDirectory(directory);

            file.Move(source, destination);
        }

        /// <summary>
        /// Matching is by substring: a cached file is taken when its bare name occurs inside any
        /// GisDataFiles entry, e.g. "roads.geodatabase" matches a listed "maps\roads.geodatabase".
        /// The destination drops the subfolder, so files from every depth land flat in the GIS data
        /// folder, and a later one with the same name replaces an earlier one.
        /// </summary>
        private void CopyFilesFromCacheRecursive(string folderName)
        {
            var gisCachedFiles = directory.GetFiles(folderName).Where(IsCompleteDownload);
            var gisDataFileNames = applicationSettings.GisDataFiles;

            foreach (var cachedFilePath in gisCachedFiles)
            {
                var cachedFileName = path.GetFileName(cachedFilePath);
                var listedFileName = gisDataFileNames.FirstOrDefault(p => p.Contains(cachedFileName));
                if (listedFileName != null)
                {
                    var destination = path.Combine(runtimeSettings.GisDataFolder, cachedFileName);
                    CopyFileFromCache(cachedFilePath, destination);
                }
            }

            var folders = directory.GetDirectories(folderName);
            foreach (var cachedFolderPath in folders) CopyFilesFromCacheRecursive(cachedFolderPath);
        }

        private void CreateCacheFolderIfMissing()
        {
            if (!directory.Exists(runtimeSettings.GisCacheFolder))
                directory.CreateDirectory(runtimeSettings.GisCacheFolder);
        }

        private string GetFullName(string fileName)
        {
            return path.Combine(runtimeSettings.GisCacheFolder, fileName);
        }

        /// <summary>
        /// For example "roads.geodatabase" becomes "&lt;cache folder&gt;\roads.geodatabase.part".
        /// </summary>
        private string GetPartialFileName(string fileName)
        {
            return GetFullName(fileName) + ".part";
        }

        private bool IsCompleteDownload(string fileName)
        {
            return !fileName.EndsWith(".part");
        }

        #region Private Instance Fields

        private readonly IApplicationSettings applicationSettings;
        private readonly IDirectory directory;
        private readonly IFile file;
        private readonly IFileInfoFactory fileInfoFactory;
        private readonly IPath path;
        private readonly IRuntimeSettings runtimeSettings;

        #endregion
    }

    /// <summary>
    /// A chunked download appends with WriteChunkToCacheAsync; ConfirmDownloadComplete must run
    /// before CopyFilesFromCache will pick the file up.
    /// </summary>
    public interface IGisDataCache
    {
        void ConfirmDownloadComplete(string fileName);
        void CopyFilesFromCache();
        long GetPartialFileSize(string fileName);
        bool HasCachedFiles();
        bool PartialFileExists(string fileName);
        Task WriteChunkToCacheAsync(string fileName, Stream data);
        void WriteToCache(string fileName, Stream data);
    }
}
