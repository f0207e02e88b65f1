// Stand-in for android.content.pm.PackageManager.

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
    }
}
