/*
 * Builds the start copy rules that check a restart of a follower against the selected account
 * provider and the plant status source of that account.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface IRestartCopyingRulesFactory
    {
        IStartCopyRule[] CreateRules(IFollower follower, ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource);
    }
}
