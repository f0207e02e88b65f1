// Stand-in for Segment's Analytics client: identify and track calls are written to the log.
using System;
using Android.Content;
using Com.Segment.Analytics.Integrations;
using Sdks;

namespace Com.Segment.Analytics
{
    public sealed class Analytics : Java.Lang.Object
    {
        private const string Tag = "Segment";
        private static Analytics _singleton;

        private Analytics()
        {
        }

        public enum LogLevel
        {
            None,
            Info,
            Debug,
            Basic,
            Verbose
        }

        public static Analytics With(Context context)
        {
            // Segment builds a default client from the app's write key when none is set, while
            // this stub throws.
            return _singleton ?? throw new InvalidOperationException("Segment is not set up: call SetSingletonInstance first");
        }

        public static void SetSingletonInstance(Analytics analytics)
        {
            if (_singleton != null)
            {
                throw new InvalidOperationException("Segment singleton instance already exists");
            }

            _singleton = analytics;
        }

        public void Identify(string userId, Traits traits, Options options)
        {
            SdkLog.Write(Tag, $"identify {userId} traits: {traits} options: {options}");
        }

        public void Track(string eventName, Properties properties, Options options)
        {
            SdkLog.Write(Tag, $"track {eventName} properties: {properties} options: {options}");
        }

        protected override void Dispose(bool disposing)
        {
            if (_singleton == this)
            {
                _singleton = null;
            }
        }

        /// <summary>
        /// This builder ignores its write key and every setting, unlike Segment.
        /// </summary>
        public sealed class Builder : Java.Lang.Object
        {
            public Builder(Context context, string writeKey)
            {
            }

            public Builder LogLevel(Analytics.LogLevel logLevel) => this;

            public Builder Use(Integration.Factory factory)
            {
                SdkLog.Write(Tag, $"integration {factory.Key}");
                return this;
            }

            public Builder TrackAttributionInformation() => this;

            public Builder TrackApplicationLifecycleEvents() => this;

            public Analytics Build() => new Analytics();
        }
    }
}
