// Stand-in for android.os.Environment: the device's shared storage is a folder in the temp directory.
using System.IO;

namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = Path.Combine(Path.GetTempPath(), "android-device", "storage", type ?? string.Empty);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
