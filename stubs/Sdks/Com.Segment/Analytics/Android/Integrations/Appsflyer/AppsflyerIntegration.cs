// Stand-in for Segment's AppsFlyer integration: holds the app's conversion display; no data arrives here.
using System.Collections.Generic;
using Com.Segment.Analytics.Integrations;

namespace Com.Segment.Analytics.Android.Integrations.Appsflyer
{
    public sealed class AppsflyerIntegration : Java.Lang.Object
    {
        public static IConversionListenerDisplay Cld;

        public static Integration.Factory Factory { get; } = new AppsflyerFactory();

        public interface IConversionListenerDisplay
        {
            void Display(IDictionary<string, object> data);
        }

        private sealed class AppsflyerFactory : Integration.Factory
        {
            public override string Key => "AppsFlyer";
        }
    }
}
