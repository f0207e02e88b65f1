// Stand-in for android.webkit.MimeTypeMap: the platform's table of file extensions and MIME types.
using System.Collections.Generic;
using System.Linq;

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// A short fixed table, so an extension missing from it gives null here even where
        /// Android's table knows it.
        /// </summary>
        private static readonly Dictionary<string, string> _types = new Dictionary<string, string>
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif", ["bmp"] = "image/bmp",
            ["webp"] = "image/webp", ["pdf"] = "application/pdf", ["txt"] = "text/plain", ["html"] = "text/html", ["csv"] = "text/csv",
            ["doc"] = "application/msword", ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["zip"] = "application/zip", ["mp4"] = "video/mp4", ["mp3"] = "audio/mpeg",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) =>
            extension != null && _types.TryGetValue(extension.ToLowerInvariant(), out var type) ? type : null;

        public string GetExtensionFromMimeType(string mimeType) =>
            _types.FirstOrDefault(pair => pair.Value == mimeType).Key;
    }
}
