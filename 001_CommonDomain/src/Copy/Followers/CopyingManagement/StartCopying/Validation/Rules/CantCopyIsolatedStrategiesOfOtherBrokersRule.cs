/*
 * Start-copy check that rejects an isolated strategy unless the selected account's plant status is
 * Isolated. It watches the strategy provider and the plant status value source. A change in either
 * raises Updated, and Result reads both again on each call.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// An isolated strategy is copied only inside isolated brokers.
    /// </summary>
    public sealed class CantCopyIsolatedStrategiesOfOtherBrokersRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly IValueSource<PlantStatus?> _plantStatus;

        public CantCopyIsolatedStrategiesOfOtherBrokersRule(IStrategyProvider strategyProvider, IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider = strategyProvider;
            _plantStatus = selectedAccountPlantStatusValueSource;
            Watch(strategyProvider);
            Watch(selectedAccountPlantStatusValueSource);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.CantCopyIsolatedStrategiesOfOtherBrokers;

        public override RuleResult Result
        {
            get
            {
                // A null plant status is not known yet, so the check stays Unknown instead of
                // passing or failing.
                if (_plantStatus.Value == null)
                    return RuleResult.Unknown;
                // A non-isolated strategy always passes. An isolated one passes only with status
                // Isolated, so, for example, status Demo gives Error.
                return _strategyProvider.IsIsolated && _plantStatus.Value != PlantStatus.Isolated ? RuleResult.Error : RuleResult.Valid;
            }
        }
    }
}
