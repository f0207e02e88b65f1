using System;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Shares one subscription per key among all who ask for it: the first subscriber starts it,
    /// disposing the last one stops it.
    /// </summary>
    public interface ISubscriptionFactory<TKey>
    {
        event Action<TKey> SubscriptionStarted;

        event Action<TKey> SubscriptionStopped;

        bool IsSubscribed(TKey key);

        IDisposable Subscribe(TKey key);
    }
}
