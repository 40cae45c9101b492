using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.RemoteData;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;
using Microsoft.WindowsAzure.Storage.Blob;

namespace DraraRia.Repository.Remote
{
    public class RemoteGisRepository : RemoteRepositoryBase, IRemoteGisRepository
    {
        private readonly IPath path;
        private readonly IRuntimeSettings runtimeSettings;

        public RemoteGisRepository(IJsonSettingsRepository settingsRepository, ILocalProfileRepository localProfileRepository,
            IRuntimeSettings runtimeSettings, IPath path)
            : base(runtimeSettings.GisDataEndpoint, settingsRepository, localProfileRepository)
        {
            this.runtimeSettings = runtimeSettings;
            this.path = path;
        }

        public long GetFileSize(string fileName)
        {
            //  Get a reference to the blob, then fetch its attributes from Azure to read the length.
            var cloudBlockBlob = GetBlobReference(fileName);
            // FetchAttributes calls the storage service; Length is not filled in until it does.
            cloudBlockBlob.FetchAttributes();
            return cloudBlockBlob.Properties.Length;
        }

        public async Task<Stream> GetRemoteFileAsync(string fileName, Stream stream)
        {
            //  Get a reference to the blob address, then download the blob to a stream.
            //  Encapsulates the stream to file job under one API call.
            var cloudBlockBlob = GetBlobReference(fileName);

            //  If for any reason, blob file is no longer in the blob store, do not continue.
            if (!cloudBlockBlob.Exists())
                return stream;

            await cloudBlockBlob.DownloadToStreamAsync(stream);
            // Rewinding lets the caller read from the start, so the stream must be seekable.
            stream.Position = 0; // Reset seek position to top of stream.
            return stream;
        }

        public async Task<Stream> GetRemoteFileChunkAsync(string fileName, Stream stream, long startOffset, long chunkSize)
        {
            //  Get a reference to the blob address, then download the blob to a stream.
            //  Encapsulates the stream to file job under one API call.
            var cloudBlockBlob = GetBlobReference(fileName);
            // This calls the service once for the size and again for Exists, before the download.
            var fileSize = GetFileSize(fileName);

            if (startOffset + chunkSize > fileSize)
            {
                // The last chunk is cut to the bytes left, for example offset 900, chunk 200 and
                // size 1000 give 100.
                chunkSize = fileSize - startOffset;
            }

            //  If for any reason, blob file is no longer in the blob store, do not continue.
            if (!cloudBlockBlob.Exists())
                return stream;

            await cloudBlockBlob.DownloadRangeToStreamAsync(stream, startOffset, chunkSize);
            stream.Position = 0; // Reset seek position to top of stream.
            return stream;
        }

        public async Task<IList<string>> GetUpdatedFileListAsync()
        {
            //  Get a list of all required GIS files.  Then return only a list of files that are missing OR
            //  files that have been changed on the remote data source.  Empty list indicates good to go.
            var filesToUpdate = new List<string>();

            var gisFileMetadata = GetLocalFileList();
            foreach (var metadata in gisFileMetadata)
            {
                // Files are checked one after another, one request each.
                if (await RemoteFileIsChangedAsync(metadata))
                {
                    filesToUpdate.Add(metadata.FileName);
                }
            }
            return filesToUpdate;
        }

        private GisFileMetadata CreateGisFileMetadata(string fileName)
        {
            //  Prepend file path to filename and populate metadata object.
            fileName = path.GetFileName(fileName);
            // Only the file name part of a profile entry is used, so every file is looked up
            // straight under GisDataFolder.
            var fileInfo = new FileInfo(path.Combine(runtimeSettings.GisDataFolder, fileName));

            //  Value is used to query the server for version change.
            //  If the file does not exist, file length is zero and file will be downloaded for the first time.
            var fileSize = 0L;
            if (fileInfo.Exists)
            {
                fileSize = fileInfo.Length;
            }

            return new GisFileMetadata
            {
                FileName = fileName,
                FileSize = fileSize
            };
        }

        private CloudBlockBlob GetBlobReference(string fileName)
        {
            //  Safe to create new reference each time as it does not connect to storage account.
            var cloudBlobContainer = new CloudBlobContainer(new Uri(runtimeSettings.GisDataStorageAccountUrl));

            return cloudBlobContainer.GetBlockBlobReference(fileName);
        }

        private IList<GisFileMetadata> GetLocalFileList()
        {
            //  Reads the local metadata file to generate a list of the configured GIS data file for this profile.
            return LocalProfileRepository.GetProfile($"{runtimeSettings.AgencyId}.{runtimeSettings.ProfileId}").GisDataFiles
                .Select(CreateGisFileMetadata).ToList();
        }

        private async Task<bool> RemoteFileIsChangedAsync(GisFileMetadata gisFileMetadata)
        {
            //  Creates a URI with the fileName/fileSize to query the server to see if the local file is
            //  out of date.
            //  The server returns NotModified when the files and their sizes are exactly the same.
            Console.WriteLine("RemoteFileIsChanged: " + gisFileMetadata.FileName);
            // The request path is "<fileName>/<localSize>", for example "roads.gdb/0" for a
            // missing file.
            var uri = $"{gisFileMetadata.FileName}/{gisFileMetadata.FileSize}";
            var response = await HttpClient.GetAsync(uri);

            //  Do not add to list if NotFound or NotModified.  Add all other errors to causeReload list so they can be reloaded.
            return response.StatusCode != HttpStatusCode.NotFound && response.StatusCode != HttpStatusCode.NotModified;
        }
    }
}
