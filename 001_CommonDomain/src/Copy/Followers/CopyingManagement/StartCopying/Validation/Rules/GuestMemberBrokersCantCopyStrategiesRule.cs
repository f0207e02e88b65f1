/*
 * Start-copy check that blocks copying for any account whose plant status is Guest, whatever the
 * strategy is. It watches only the plant status value source, so Updated is raised when that
 * source is invalidated.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Accounts of guest brokers can only watch strategies.
    /// </summary>
    public sealed class GuestMemberBrokersCantCopyStrategiesRule : StartCopyRuleBase
    {
        private readonly IValueSource<PlantStatus?> _plantStatus;

        public GuestMemberBrokersCantCopyStrategiesRule(IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _plantStatus = selectedAccountPlantStatusValueSource;
            Watch(selectedAccountPlantStatusValueSource);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.GuestMemberBrokersCantCopyStrategies;

        public override RuleResult Result
        {
            get
            {
                // An unknown plant status gives Unknown rather than Error.
                if (_plantStatus.Value == null)
                    return RuleResult.Unknown;
                // Guest is the only status that fails here.
                return _plantStatus.Value == PlantStatus.Guest ? RuleResult.Error : RuleResult.Valid;
            }
        }
    }
}
