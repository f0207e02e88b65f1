// Stand-in for android.os.BaseBundle.

namespace Android.OS
{
    public class BaseBundle : Java.Lang.Object
    {
    }
}
