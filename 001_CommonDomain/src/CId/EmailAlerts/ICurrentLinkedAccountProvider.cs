/*
 * Exposes the current linked trader account as an observable value source.
 */
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICurrentLinkedAccountProvider
    {
        IValueSource<ICIdTraderAccount> CurrentLinkedAccount { get; }
    }
}
