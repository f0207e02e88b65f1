/*
 * Builds the fixed set of restart-copying rules for a follower. The strategy provider, the
 * selected account and that account's plant-status source go to the rules that need them, and the
 * collateral flag calculator goes only to the collateral rule. Each call creates new rule
 * instances, some of which, such as UnknownMemberBrokersCantCopyStrategiesRule, subscribe to their
 * inputs in the constructor. The caller owns them and must dispose them, as
 * CanRestartCopyValidator does.
 */
using Core.Container.Attributes;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    [Export(InstanceKind.SingleInstance, typeof(IRestartCopyingRulesFactory))]
    public class RestartCopyingRulesFactory : IRestartCopyingRulesFactory
    {
        private readonly IRestartCopyingAllowedByCollateralFlagCalculator _restartCopyingAllowedByCollateralFlagCalculator;

        public RestartCopyingRulesFactory(IRestartCopyingAllowedByCollateralFlagCalculator restartCopyingAllowedByCollateralFlagCalculator)
        {
            _restartCopyingAllowedByCollateralFlagCalculator = restartCopyingAllowedByCollateralFlagCalculator;
        }

        /// <summary>
        /// Every rule that takes plant status shares this one source instance, so a single
        /// invalidation notifies each of them.
        /// </summary>
        public IStartCopyRule[] CreateRules(IFollower follower,
                                            ISelectedAccountProvider selectedAccountProvider,
                                            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            // Every strategy-dependent rule gets the follower's strategy provider as it is at this
            // moment.
            var strategyProvider = follower.StrategyProvider;

            // The validator keeps this order when it lists violated rules, since Where and ToList
            // preserve enumeration order.
            return new IStartCopyRule[]
            {
                new CanCopyOnlyStartedStrategiesRule(strategyProvider),
                new GuestMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new UnknownMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new CantCopyIsolatedStrategiesOfOtherBrokersRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(strategyProvider
                                                                                       , selectedAccountProvider),
                new IsolatedBrokerCanCopyOnlyOwnStrategiesRule(strategyProvider, selectedAccountProvider,
                    selectedAccountPlantStatusValueSource),
                new NettedOrSpreadBettingAccountsAreNotAllowedRule(selectedAccountProvider),
                new CopyLiveStrategyOnDemoAccountIsForbiddenRule(strategyProvider, selectedAccountProvider),
                new CanRestartFollowerWithCollateralOverRule(follower, _restartCopyingAllowedByCollateralFlagCalculator)
            };
        }
    }
}
