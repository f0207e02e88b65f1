/*
 * Carries a partial blotter-filter change in which each field is either a replacement value or
 * null. PartialUpdateRequestToBlotterFilterTranslator.ToFilter keeps the current filter's value
 * for every null field. All constructor parameters default to null, so callers name just the parts
 * they change, as the account and symbol update services do.
 */
using System.Collections.Generic;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Filter.Update
{
    public class PartialUpdateFilterRequest : IPartialUpdateFilterRequest
    {
        /// <summary>
        /// An empty collection is not null, so passing one clears that part of the filter instead
        /// of keeping it. The parameter order places brokerMessages before assetNames, the reverse
        /// of BlotterFilter's constructor, so named arguments avoid swaps.
        /// </summary>
        public PartialUpdateFilterRequest(
            IReadOnlyCollection<BlotterItemType>? excludedTypes = null, 
            IReadOnlyCollection<ICIdTraderAccount>? enabledAccounts = null,
            IReadOnlyCollection<ICIdTraderAccount>? disabledAccounts = null, 
            IReadOnlyCollection<string>? tradingCentralAliases = null,
            IReadOnlyCollection<string>? autochartistAliases = null,
            IReadOnlyDictionary<string, bool>? brokerMessages = null, 
            IReadOnlyCollection<string>? assetNames = null)
        {
            AssetNames = assetNames;
            ExcludedTypes = excludedTypes;
            AutochartistAliases = autochartistAliases;
            TradingCentralAliases = tradingCentralAliases;
            EnabledAccounts = enabledAccounts;
            DisabledAccounts = disabledAccounts;
            BrokerMessages = brokerMessages;
        }

        public IReadOnlyCollection<ICIdTraderAccount>? EnabledAccounts { get; }

        public IReadOnlyCollection<ICIdTraderAccount>? DisabledAccounts { get; }

        public IReadOnlyCollection<string>? TradingCentralAliases { get; }

        public IReadOnlyCollection<BlotterItemType>? ExcludedTypes { get; }

        public IReadOnlyCollection<string>? AssetNames { get; }

        public IReadOnlyCollection<string>? AutochartistAliases { get; }

        public IReadOnlyDictionary<string, bool>? BrokerMessages { get; }
    }
}
