/*
 * Start-copy check that, for an account with plant status Isolated, allows only strategies whose
 * BrokerName equals the account's BrokerName. It watches three sources: the strategy provider, the
 * selected account provider and the plant status value source. A change in any of them raises
 * Updated.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Accounts of an isolated broker copy only strategies of the same broker.
    /// </summary>
    public sealed class IsolatedBrokerCanCopyOnlyOwnStrategiesRule : StartCopyRuleBase
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IValueSource<PlantStatus?> _plantStatus;

        public IsolatedBrokerCanCopyOnlyOwnStrategiesRule(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _plantStatus = selectedAccountPlantStatusValueSource;
            Watch(strategyProvider);
            Watch(selectedAccountProvider);
            Watch(selectedAccountPlantStatusValueSource);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.IsolatedBrokerCanCopyOnlyOwnStrategies;

        public override RuleResult Result
        {
            get
            {
                var account = _selectedAccountProvider.SelectedAccount;
                // Both the account and the plant status are needed, so a missing account or a null
                // status gives Unknown.
                if (account == null || _plantStatus.Value == null)
                    return RuleResult.Unknown;
                // Any status other than Isolated always passes. With Isolated, the account's
                // BrokerName and the strategy's BrokerName are compared with !=, and any
                // difference gives Error.
                return _plantStatus.Value == PlantStatus.Isolated && account.BrokerName != _strategyProvider.BrokerName ? RuleResult.Error : RuleResult.Valid;
            }
        }
    }
}
