/*
 * Carries the same seven collections as IBlotterFilter, but as a change request rather than the
 * stored filter. IPartialUpdateRequestToBlotterFilterTranslator.ToFilter combines it with the
 * current filter, so how null or empty collections are treated is decided there.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Filter.Update
{
    public interface IPartialUpdateFilterRequest
    {
        IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
        IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }
        IReadOnlyCollection<string> TradingCentralAliases { get; }
        IReadOnlyCollection<string> AutochartistAliases { get; }

        IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }

        IReadOnlyCollection<string> AssetNames { get; }

        IReadOnlyDictionary<string, bool> BrokerMessages { get; }
    }
}
