/*
 * Computes a warning-level start-copy check that compares the selected account's leverage with the
 * strategy's leverage. The constructor watches both the strategy provider and the selected account
 * provider through the base class. A change in either raises Updated, and listeners then read
 * Result again. Result reads both values fresh on every call and keeps nothing between calls.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Only warns: copying with another leverage than the strategy gives different results.
    /// </summary>
    public sealed class AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            Watch(strategyProvider);
            Watch(selectedAccountProvider);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.AccountLeverageShouldBeEqualToStrategyProviderLeverage;

        public override RuleResult Result
        {
            get
            {
                var account = _selectedAccountProvider.SelectedAccount;
                // With no account selected there is nothing to compare yet, so the check reports
                // Unknown rather than a warning.
                if (account == null)
                    return RuleResult.Unknown;
                // A mismatch gives only Warning, never Error. For example, account leverage 100
                // against strategy leverage 500 warns, and equal values are Valid.
                return account.Leverage != _strategyProvider.Leverage ? RuleResult.Warning : RuleResult.Valid;
            }
        }
    }
}
