// Stand-in for Google Analytics' HitBuilders.ScreenViewBuilder.
using System.Collections.Generic;

namespace Android.Gms.Analytics.HitBuilders
{
    public sealed class ScreenViewBuilder : Java.Lang.Object
    {
        public IDictionary<string, string> Build() => new Dictionary<string, string> { { "&t", "screenview" } };
    }
}
