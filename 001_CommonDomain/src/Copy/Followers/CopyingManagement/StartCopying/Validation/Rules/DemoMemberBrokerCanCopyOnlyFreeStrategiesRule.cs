/*
 * Start-copy check that, for an account with plant status Demo, allows only strategies the
 * provider reports as free. It watches the strategy provider and the plant status value source, so
 * a change in either raises Updated.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Accounts of demo member brokers copy only strategies without fees.
    /// </summary>
    public sealed class DemoMemberBrokerCanCopyOnlyFreeStrategiesRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly IValueSource<PlantStatus?> _plantStatus;

        public DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(IStrategyProvider strategyProvider, IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider = strategyProvider;
            _plantStatus = selectedAccountPlantStatusValueSource;
            Watch(strategyProvider);
            Watch(selectedAccountPlantStatusValueSource);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.DemoMemberBrokerCanCopyOnlyFreeStrategies;

        public override RuleResult Result
        {
            get
            {
                // A plant status that is still null keeps the check Unknown.
                if (_plantStatus.Value == null)
                    return RuleResult.Unknown;
                // Error needs both conditions at once, status Demo and a strategy that is not
                // free. Any other status, or a free strategy, gives Valid.
                return _plantStatus.Value == PlantStatus.Demo && !_strategyProvider.IsFree ? RuleResult.Error : RuleResult.Valid;
            }
        }
    }
}
