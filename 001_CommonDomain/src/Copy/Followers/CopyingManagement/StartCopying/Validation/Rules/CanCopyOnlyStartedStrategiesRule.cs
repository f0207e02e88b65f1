/*
 * Start-copy check that gives Error whenever the strategy provider reports the strategy is not
 * started. It watches only the strategy provider, so Updated is raised through the base class when
 * the strategy changes.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// A strategy that has not started (or has stopped) trading cannot be copied.
    /// </summary>
    public sealed class CanCopyOnlyStartedStrategiesRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;

        public CanCopyOnlyStartedStrategiesRule(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            Watch(strategyProvider);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.CanCopyOnlyStartedStrategies;

        public override RuleResult Result
        {
            get
            {
                // This rule needs no selected account, so unlike the account-based rules it never
                // returns Unknown. It is always Valid or Error.
                return _strategyProvider.IsStarted ? RuleResult.Valid : RuleResult.Error;
            }
        }
    }
}
