// Stand-in for the android.content.pm.PackageManager GET_* flags.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128
    }
}
