/*
 * Value object that holds the feed's filter settings as read-only collections, each set once in
 * the constructor; consumers can enumerate every property without a null check because a missing
 * input becomes an empty array or dictionary.
 */
using System.Collections.Generic;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Filter
{
    /// <summary>
    /// Immutable feed filter; a null member is taken as empty.
    /// </summary>
    public class BlotterFilter : IBlotterFilter
    {
        public BlotterFilter(
            IReadOnlyCollection<BlotterItemType> excludedTypes,
            IReadOnlyCollection<ICIdTraderAccount> enabledAccounts,
            IReadOnlyCollection<ICIdTraderAccount> disabledAccounts,
            IReadOnlyCollection<string> tradingCentralAliases,
            IReadOnlyCollection<string> autochartistAliases,
            IReadOnlyCollection<string> assetNames,
            IReadOnlyDictionary<string, bool> brokerMessages)
        {
            // The given collections are stored by reference, not copied, so a caller that keeps a
            // mutable list and changes it also changes what this filter reports.
            ExcludedTypes = excludedTypes ?? new BlotterItemType[0];
            EnabledAccounts = enabledAccounts ?? new ICIdTraderAccount[0];
            DisabledAccounts = disabledAccounts ?? new ICIdTraderAccount[0];
            TradingCentralAliases = tradingCentralAliases ?? new string[0];
            AutochartistAliases = autochartistAliases ?? new string[0];
            AssetNames = assetNames ?? new string[0];
            // The fallback is a new Dictionary for each instance, using the default ordinal,
            // case-sensitive string key comparison.
            BrokerMessages = brokerMessages ?? new Dictionary<string, bool>();
        }

        public IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }

        /// <summary>
        /// EnabledAccounts and DisabledAccounts are independent collections; nothing here stops one
        /// account from appearing in both.
        /// </summary>
        public IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }

        public IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }

        public IReadOnlyCollection<string> TradingCentralAliases { get; }

        public IReadOnlyCollection<string> AutochartistAliases { get; }

        public IReadOnlyCollection<string> AssetNames { get; }

        public IReadOnlyDictionary<string, bool> BrokerMessages { get; }
    }
}
