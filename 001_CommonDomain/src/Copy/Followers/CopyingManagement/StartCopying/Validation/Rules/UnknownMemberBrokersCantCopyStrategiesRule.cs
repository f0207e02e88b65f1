/*
 * Fails when the selected account's plant status is Unknown. No status yet gives Unknown,
 * PlantStatus.Unknown gives Error, and any other status gives Valid. Updated is re-raised when the
 * shared plant-status source is invalidated. Dispose only unsubscribes and leaves the source
 * alone, since in CanRestartCopyValidator the validator disposes it.
 */
using System;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class UnknownMemberBrokersCantCopyStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;

        public UnknownMemberBrokersCantCopyStrategiesRule(IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.UnknownMemberBrokersCantCopyStrategies;

        public RuleResult Result
        {
            get
            {
                // There are two distinct cases here: a missing status (null) is unknown, while the
                // enum value PlantStatus.Unknown is a known status that is rejected.
                if (_selectedAccountPlantStatusValueSource.Value == null)
                    return RuleResult.Unknown;

                if (_selectedAccountPlantStatusValueSource.Value.Value.In(PlantStatus.Unknown))
                    return RuleResult.Error;

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}
