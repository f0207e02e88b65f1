/*
 * Stored blotter filter settings: item kinds to hide, accounts turned on and off, the alias lists
 * for TradingCentralAliases and AutochartistAliases, asset names, and a string-keyed true/false
 * map for broker messages. The partial update request carries the same seven collections.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Filter
{
    public interface IBlotterFilter
    {
        IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }
        IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
        IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }

        IReadOnlyCollection<string> TradingCentralAliases { get; }
        IReadOnlyCollection<string> AutochartistAliases { get; }

        IReadOnlyCollection<string> AssetNames { get; }

        IReadOnlyDictionary<string, bool> BrokerMessages { get; }
    }
}
