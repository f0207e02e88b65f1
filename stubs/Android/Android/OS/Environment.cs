// Stand-in for android.os.Environment: the device's shared storage is the storage folder in the device's data folder.
using System.IO;

namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = Path.Combine(Android.App.Device.DataPath, "storage", type ?? string.Empty);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
