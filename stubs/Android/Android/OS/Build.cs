// Stand-in for android.os.Build.

namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
    }
}
