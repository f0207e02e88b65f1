// Stand-in for android.content.ContentResolver: an in-memory store of inserted content, plus file:// URIs from disk.
using System.Collections.Generic;
using System.IO;
using Android.Database;
using Android.OS;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        private readonly Dictionary<string, (Dictionary<string, string> Values, byte[] Bytes)> _rows = new Dictionary<string, (Dictionary<string, string>, byte[])>();

        internal ContentResolver()
        {
        }

        /// <summary>
        /// Rows are kept in memory and named by appending a running count to the given URI, unlike
        /// Android, which hands the insert to the provider that owns the URI.
        /// </summary>
        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            lock (_rows)
            {
                var uri = Android.Net.Uri.Parse($"{url}/{_rows.Count + 1}");
                _rows[uri.ToString()] = (new Dictionary<string, string>(values.Values), new byte[0]);
                return uri;
            }
        }

        /// <summary>
        /// An unknown content URI gives null in this stub, unlike Android, which throws
        /// FileNotFoundException.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            if (FilePath(uri) is string path)
            {
                return File.OpenRead(path);
            }

            lock (_rows)
            {
                return _rows.TryGetValue(uri.ToString(), out var row) ? new MemoryStream(row.Bytes, false) : null;
            }
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            lock (_rows)
            {
                return _rows.ContainsKey(uri.ToString()) ? new RowStream(this, uri.ToString()) : null;
            }
        }

        /// <summary>The MIME type a row was inserted with ("mime_type"), or null.</summary>
        public string GetType(Android.Net.Uri uri)
        {
            lock (_rows)
            {
                return _rows.TryGetValue(uri.ToString(), out var row) && row.Values.TryGetValue("mime_type", out var type) ? type : null;
            }
        }

        /// <summary>
        /// Selection, its arguments and sort order are ignored here, and the display name is the
        /// only value filled, unlike Android, where the provider answers the query.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var cursor = new MatrixCursor(projection ?? new[] { Android.Provider.OpenableColumns.DisplayName });
            var name = FilePath(uri) is string path ? Path.GetFileName(path) : null;
            lock (_rows)
            {
                if (_rows.TryGetValue(uri.ToString(), out var row))
                {
                    row.Values.TryGetValue(Android.Provider.OpenableColumns.DisplayName, out name);
                }
            }

            if (name != null)
            {
                cursor.AddRow(new object[] { name });
            }

            return cursor;
        }

        public ICursor Query(Android.Net.Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal) => Query(uri, projection, null, null, null);

        private static string FilePath(Android.Net.Uri uri) =>
            uri.Scheme == "file" ? uri.Path
            : uri.Scheme == "content" && uri.Path != null && uri.Path.StartsWith(AndroidX.Core.Content.FileProvider.RootPath + "/") ? uri.Path.Substring(AndroidX.Core.Content.FileProvider.RootPath.Length)
            : null;

        private sealed class RowStream : MemoryStream
        {
            private readonly ContentResolver _owner;
            private readonly string _key;

            public RowStream(ContentResolver owner, string key)
            {
                _owner = owner;
                _key = key;
            }

            protected override void Dispose(bool disposing)
            {
                lock (_owner._rows)
                {
                    _owner._rows[_key] = (_owner._rows[_key].Values, ToArray());
                }

                base.Dispose(disposing);
            }
        }
    }
}
