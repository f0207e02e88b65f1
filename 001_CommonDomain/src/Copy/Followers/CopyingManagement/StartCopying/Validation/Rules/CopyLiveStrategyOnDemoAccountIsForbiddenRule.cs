/*
 * Start-copy check that forbids copying a live strategy into an account that is not live. It
 * watches the strategy provider and the selected account provider, so either change raises
 * Updated. Result compares the two IsLive flags each time it is read.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// A live strategy cannot be copied into a demo account.
    /// </summary>
    public sealed class CopyLiveStrategyOnDemoAccountIsForbiddenRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public CopyLiveStrategyOnDemoAccountIsForbiddenRule(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            Watch(strategyProvider);
            Watch(selectedAccountProvider);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.CopyLiveStrategyOnDemoAccountIsForbidden;

        public override RuleResult Result
        {
            get
            {
                var account = _selectedAccountProvider.SelectedAccount;
                // With no selected account the pairing can't be judged, so the result is Unknown.
                if (account == null)
                    return RuleResult.Unknown;
                // Only the pairing of a live strategy with a non-live account fails. A non-live
                // strategy passes with any account, and a live strategy passes with a live
                // account.
                return _strategyProvider.IsLive && !account.IsLive ? RuleResult.Error : RuleResult.Valid;
            }
        }
    }
}
