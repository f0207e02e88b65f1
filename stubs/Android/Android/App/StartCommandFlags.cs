// Stand-in for the android.app.Service START_FLAG_* values.
using System;

namespace Android.App
{
    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2
    }
}
