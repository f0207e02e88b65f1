// Stand-in helper: the SDK stand-ins write what they are handed to the device's log (stdout).
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Util;

namespace Sdks
{
    internal static class SdkLog
    {
        internal static void Write(string sdk, string message)
        {
            Log.Info(sdk, message);
        }

        internal static string Format(Bundle bundle)
        {
            return bundle == null ? string.Empty : string.Join(";", bundle.KeySet().Select(key => $"{key}={bundle.Get(key)}"));
        }

        internal static string Format<TValue>(IEnumerable<KeyValuePair<string, TValue>> values)
        {
            return values == null ? string.Empty : string.Join(";", values.Select(pair => $"{pair.Key}={pair.Value}"));
        }
    }
}
