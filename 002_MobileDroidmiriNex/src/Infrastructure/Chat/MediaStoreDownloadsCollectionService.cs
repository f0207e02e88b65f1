/*
 * Stores bytes as new entries in the shared Downloads media collection and reads them back by
 * content URI. AddFile inserts a row with a display name and a MIME type derived from the file
 * name, writes the bytes to the row's output stream and returns the row URI as a string.
 * IsUriAvailable and GetContent take that string as input. Each method returns null or false when
 * parsing, inserting or opening a stream fails.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Provider;
using Mobile.Droid.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class MediaStoreDownloadsCollectionService : IMediaStoreDownloadsCollectionService
    {
        private readonly ContentResolver _contentResolver;

        private readonly Services.IMimeTypeDetectionService _mimeTypeDetectionService;

        public MediaStoreDownloadsCollectionService(IDroidApplication droidApplication, Services.IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }

        public async Task<string> AddFile(string fileName, byte[] bytes)
        {
            var contentValues = SetContentValues(fileName);

            var externalContentUri = MediaStore.Downloads.ExternalContentUri;
            var newUri = _contentResolver.Insert(externalContentUri, contentValues);

            if (newUri is null)
            {
                return null;
            }

            var stream = _contentResolver.OpenOutputStream(newUri);
            if (stream is null)
            {
                return null;
            }
            // The stream is taken over only after the null check, so it is disposed when the
            // method ends.
            await using var _ = stream;

            await stream.WriteAsync(bytes, 0, bytes.Length);

            return newUri.ToString();
        }

        public bool IsUriAvailable(string uri)
        {
            var parsedUri = Uri.Parse(uri);

            if (parsedUri is null)
            {
                return false;
            }

            ICursor cursor = _contentResolver.Query(parsedUri, projection: null, queryArgs: (Bundle)null, cancellationSignal: null);
            // A null cursor makes the lifted comparison false, so a failed query and zero rows
            // both count as unavailable.
            var isAvailable = cursor?.Count > 0;
            cursor?.Close();
            return isAvailable;
        }

        public async Task<byte[]> GetContent(string uri)
        {
            var parsedUri = Uri.Parse(uri);

            if (parsedUri is null)
            {
                return null;
            }

            var outputStream = _contentResolver.OpenInputStream(parsedUri);
            if (outputStream is null)
            {
                return null;
            }

            // The input stream is disposed when the method ends, after its content has been copied
            // into memory.
            await using var _ = outputStream;

            await using var memoryStream = new MemoryStream();
            await outputStream.CopyToAsync(memoryStream);

            return memoryStream.ToArray();
        }

        private ContentValues SetContentValues(string fileName)
        {
            // The MIME type comes from the file name alone, not from the bytes.
            var mimeType = _mimeTypeDetectionService.GetMimeTypeFromFileName(fileName);
            var contentValues = new ContentValues();
            contentValues.Put(MediaStore.IMediaColumns.DisplayName, fileName);
            contentValues.Put(MediaStore.IMediaColumns.MimeType, mimeType);

            return contentValues;
        }
    }
}
