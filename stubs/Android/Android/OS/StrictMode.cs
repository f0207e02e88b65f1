// Stand-in for android.os.StrictMode.

namespace Android.OS
{
    public sealed class StrictMode : Java.Lang.Object
    {
    }
}
