/*
 * Turns a shared content URI into an in-memory file with a name and bytes, read through the
 * content resolver. Each loaded file is cached once per URI. The next request for that URI gets
 * the same object and empties the entry, and a third request loads the file again. Any failure
 * while loading is logged and becomes a null result.
 */
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Services;
using File = Common.Domain.Services.Files.File;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidSharedAttachmentReader : ISharedAttachmentReader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSharedAttachmentReader));
        /// <summary>
        /// An entry lives until the next lookup for the same URI; GetFromCache removes the key
        /// before any load, so the Add in AddToCache meets no existing key on that path.
        /// </summary>
        private readonly Dictionary<string, IFile> _singleUseCache = new Dictionary<string, IFile>();
        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;

        public DroidSharedAttachmentReader(IDroidApplication droidApplication, IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }

        public IFile GetFile(string uri)
        {
            var fileFromCache = GetFromCache(uri);
            if (fileFromCache is not null)
            {
                return fileFromCache;
            }

            return GetFromContentResolver(uri);
        }

        private IFile GetFromCache(string uri)
        {
            // A missing key leaves file null, and Remove on a missing key does nothing, so a miss
            // returns null.
            _singleUseCache.TryGetValue(uri, out var file);
            _singleUseCache.Remove(uri);
            return file;
        }

        private IFile GetFromContentResolver(string uri)
        {
            try
            {
                var contentUri = ParseUri(uri);

                var fileName = GetFileName(contentUri);

                var fileData = GetFileData(contentUri);

                var file = CreateFile(fileName, fileData);

                // Only files that were read successfully are cached; a failure above skips this
                // step.
                AddToCache(uri, file);

                return file;
            }
            catch (System.Exception ex)
            {
                // Every exception from parsing, naming or reading ends up here, so callers get
                // null, not an exception.
                _logger.Warn(ex, $"Exception on load file by uri: [{uri}]");
                _logger.Error("Could not load a file for sharing from other apps");
                return null;
            }
        }

        private Uri ParseUri(string uri)
        {
            var contentUri = Uri.Parse(uri);
            if (contentUri is null)
            {
                throw new System.Exception("Could not parse uri");
            }

            return contentUri;
        }

        /// <summary>
        /// The display name from the content resolver comes first. If that throws, a name is built
        /// from the URI path. If that also yields nothing, the original exception is rethrown to
        /// the catch in GetFromContentResolver.
        /// </summary>
        private string GetFileName(Uri uri)
        {
            try
            {
                return GetFileNameWithContentResolver(uri);
            }
            catch (System.Exception)
            {
                _logger.Info($"CTXM-9019 Could not get file name with contentResolver, will try to extract name from uri");
                var fileName = GetFileNameFromUri(uri);
                if (fileName.HasChars())
                {
                    return fileName;
                }

                throw;
            }
        }

        private string GetFileNameWithContentResolver(Uri uri)
        {
            ICursor cursor = null;

            try
            {
                // Only the display name column is requested, and the cursor is closed in finally
                // whether or not a name is found.
                cursor = _contentResolver.Query(uri, new[] { OpenableColumns.DisplayName }, null, null, null);
                if (cursor is null)
                {
                    throw new System.Exception("Could not query cursor");
                }

                var nameIndex = cursor.GetColumnIndex(OpenableColumns.DisplayName);
                // Only the first row is read; an empty result or a null name both throw, which
                // sends GetFileName to its fallback.
                if (cursor.MoveToFirst())
                {
                    var result = cursor.GetString(nameIndex);

                    if (result is null)
                    {
                        throw new System.Exception("Could not get file name from cursor");
                    }

                    return result;
                }

                throw new System.Exception("Could not get file name from cursor");
            }
            finally
            {
                cursor?.Close();
            }
        }

        /// <summary>
        /// Returns a name only when an extension is known for it; a path whose name already ends
        /// with the extension is returned as is.
        /// </summary>
        private string GetFileNameFromUri(Uri uri)
        {
            if (uri.Path is null)
            {
                return null;
            }

            // The last path segment becomes the name: a path of /docs/report gives report, and
            // with a detected extension of pdf the result is report.pdf.
            using var jFile = new Java.IO.File(uri.Path);
            var fileName = jFile.Name;
            if (!fileName.HasChars())
            {
                return null;
            }

            var extension = GetExtensionFromUri(uri);
            if (extension.HasChars() && !fileName.EndsWith(extension))
            {
                fileName = $"{fileName}.{extension}";
                _logger.Info($"HandleIntent fileName: {fileName}");
                return fileName;
            }

            // At this point the extension is either unknown, which gives null, or already ends the
            // name, which is then kept as is.
            return extension.HasChars() ? fileName : null;
        }

        private string GetExtensionFromUri(Uri uri)
        {
            // The extension is found in two steps, from URI to MIME type and from MIME type to
            // extension; it is null if no MIME type is found.
            var extensionType = _mimeTypeDetectionService.GetMimeTypeFromUri(uri);
            if (!extensionType.HasChars())
            {
                return null;
            }

            return _mimeTypeDetectionService.GetExtensionFromMimeType(extensionType);
        }

        private byte[] GetFileData(Uri uri)
        {
            // The whole content is copied into memory before the file is built.
            using var stream = _contentResolver.OpenInputStream(uri);
            if (stream is null)
            {
                throw new System.Exception("Could not open input stream");
            }

            using var ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        private static File CreateFile(string fileName, byte[] fileData)
        {
            return new File(fileName, fileData);
        }

        private void AddToCache(string uri, IFile file)
        {
            _singleUseCache.Add(uri, file);
        }
    }
}
