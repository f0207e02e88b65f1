/*
 * Reference-counts subscriptions per key. SubscriptionStarted is raised on the first subscription
 * and SubscriptionStopped on the last, both outside the lock. Each Subscribe returns a handle
 * whose disposal releases one count.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols.Quotes
{
    public class SubscriptionFactory<TKey> : ISubscriptionFactory<TKey>
    {
        private readonly Dictionary<TKey, int> _counts = new Dictionary<TKey, int>();

        public event Action<TKey> SubscriptionStarted;

        public event Action<TKey> SubscriptionStopped;

        public bool IsSubscribed(TKey key)
        {
            lock (_counts)
                return _counts.ContainsKey(key);
        }

        public IDisposable Subscribe(TKey key)
        {
            bool isFirst;
            lock (_counts)
            {
                _counts.TryGetValue(key, out int count);
                // A missing key reads as 0. Subscribing to A twice stores 1, then 2, and raises
                // started only once.
                _counts[key] = count + 1;
                isFirst = count == 0;
            }

            if (isFirst)
                SubscriptionStarted?.Invoke(key);
            return new Subscription(this, key);
        }

        private void Release(TKey key)
        {
            bool isLast;
            lock (_counts)
            {
                // Reached only through a counted handle, so the key is present. Releasing the two
                // A handles stores 1, then removes A and raises stopped.
                int count = _counts[key] - 1;
                isLast = count == 0;
                if (isLast)
                    _counts.Remove(key);
                else
                    _counts[key] = count;
            }

            if (isLast)
                SubscriptionStopped?.Invoke(key);
        }

        private sealed class Subscription : IDisposable
        {
            private SubscriptionFactory<TKey> _owner;
            private readonly TKey _key;

            public Subscription(SubscriptionFactory<TKey> owner, TKey key)
            {
                _owner = owner;
                _key = key;
            }

            public void Dispose()
            {
                // Swapping the owner for null means that only the first of any number of Dispose
                // calls, concurrent or not, gets the owner and releases a count.
                var owner = System.Threading.Interlocked.Exchange(ref _owner, null);
                owner?.Release(_key);
            }
        }
    }
}
