// Stand-in for android.os.LocaleList.

namespace Android.OS
{
    public sealed class LocaleList : Java.Lang.Object
    {
    }
}
