// Stand-in for Firebase Messaging's RemoteMessage: a push message a test hands in with its data.
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public sealed class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = new Dictionary<string, string>(data ?? new Dictionary<string, string>());
        }

        public IDictionary<string, string> Data { get; }
    }
}
