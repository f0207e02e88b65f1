// Stand-in for java.util.Locale.

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
    }
}
