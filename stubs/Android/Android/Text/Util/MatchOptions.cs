// Stand-in for the android.text.util.Linkify match options.
using System;

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions
    {
        WebUrls = 1,
        EmailAddresses = 2,
        PhoneNumbers = 4,
        MapAddresses = 8,
        All = 15
    }
}
