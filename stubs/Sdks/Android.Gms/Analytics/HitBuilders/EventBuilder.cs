// Stand-in for Google Analytics' HitBuilders.EventBuilder.
using System.Collections.Generic;

namespace Android.Gms.Analytics.HitBuilders
{
    public sealed class EventBuilder : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _hit = new Dictionary<string, string> { { "&t", "event" } };

        public EventBuilder SetCategory(string category) => Set("&ec", category);

        public EventBuilder SetAction(string action) => Set("&ea", action);

        public EventBuilder SetLabel(string label) => Set("&el", label);

        public IDictionary<string, string> Build() => new Dictionary<string, string>(_hit);

        private EventBuilder Set(string key, string value)
        {
            _hit[key] = value;
            return this;
        }
    }
}
