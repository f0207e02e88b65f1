// Stand-in for the android.app.PendingIntent FLAG_* values.
using System;

namespace Android.App
{
    /// <summary>
    /// These are only six of Android's flags, with matching values; Android also defines
    /// FLAG_ALLOW_UNSAFE_IMPLICIT_INTENT, which is absent here.
    /// </summary>
    [Flags]
    public enum PendingIntentFlags
    {
        Mutable = 0x2000000,
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000,
        CancelCurrent = 0x10000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000
    }
}
