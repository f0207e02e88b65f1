using System;
using Common.Domain.Application.Events;

namespace Common.Domain.Symbols.Exchangers.Defer
{
    /// <summary>
    /// Converts amounts between two assets once a rate is known; ChangedEvent tells when the rate
    /// changes.
    /// </summary>
    public interface IDeferExchanger : IDisposable
    {
        bool CanExchange { get; }

        IEvent<IDeferExchangerChangedListener> ChangedEvent { get; }

        decimal Exchange(decimal amount);
    }
}
