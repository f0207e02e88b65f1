using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    /// <summary>
    /// Plant status of the selected account's broker; null while not known.
    /// </summary>
    public interface ISelectedAccountPlantStatusValueSource : IValueSource<PlantStatus?>
    {
    }
}
