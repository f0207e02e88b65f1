// Stand-in for androidx.core.text.util.LinkifyCompat.
using Android.Text.Util;
using Android.Widget;
using Java.Util.Regex;

namespace AndroidX.Core.Text.Util
{
    public static class LinkifyCompat
    {
        public static bool AddLinks(TextView text, MatchOptions mask) => Linkify.AddLinks(text, mask);

        public static bool AddLinks(TextView text, Pattern pattern, string scheme) => Linkify.AddLinks(text, pattern.Regex, m => scheme + m);
    }
}
