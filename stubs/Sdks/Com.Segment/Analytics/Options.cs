// Stand-in for Segment's Options: which integrations an event goes to, and extra context.
using System.Collections.Generic;

namespace Com.Segment.Analytics
{
    public sealed class Options : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Options SetIntegration(string integrationKey, bool enabled)
        {
            _values["integration:" + integrationKey] = enabled;
            return this;
        }

        public Options PutContext(string key, Java.Lang.Object value)
        {
            _values["context:" + key] = value;
            return this;
        }

        public override string ToString() => Sdks.SdkLog.Format(_values);
    }
}
