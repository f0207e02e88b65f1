// Stand-in for java.util.regex.Pattern.

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
    }
}
