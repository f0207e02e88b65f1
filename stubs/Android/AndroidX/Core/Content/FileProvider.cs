// Stand-in for androidx.core.content.FileProvider: a content URI whose path is the file's own; the device's content resolver opens it.
using Android.Content;

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        internal const string RootPath = "/root";

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse($"content://{authority}{RootPath}{file.AbsolutePath}");
    }
}
