// Stand-in for the android.content.Intent FLAG_ACTIVITY_* flags.
using System;

namespace Android.Content
{
    /// <summary>
    /// This is a subset with Android's values; most FLAG_ACTIVITY_* flags, such as NoHistory and
    /// ReorderToFront, are absent.
    /// </summary>
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        LaunchAdjacent = 0x1000,
        NewTask = 0x10000000,
        ClearTop = 0x4000000,
        SingleTop = 0x20000000,
        ClearTask = 0x8000
    }
}
