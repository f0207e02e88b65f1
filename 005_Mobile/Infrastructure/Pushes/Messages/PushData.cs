/*
 * Copies the push payload at construction, so later changes to the source dictionary do not affect
 * it. Get returns null for a missing key.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Pushes.Messages
{
    /// <summary>
    /// The key-value payload of one push message.
    /// </summary>
    public sealed class PushData
    {
        public PushData(IDictionary<string, string> data)
        {
            Data = new Dictionary<string, string>(data);
        }

        public Dictionary<string, string> Data { get; }

        public string Get(string key)
        {
            return Data.TryGetValue(key, out string value) ? value : null;
        }
    }
}
