/*
 * Immutable pair of a plant id and its plant status, both fixed at construction, with the status
 * type written with its full namespace.
 */
using Common.Domain.Copy.CId;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class Plant
    {
        public Plant(string plantId, Common.Domain.Copy.PlantStatuses.PlantStatus plantStatus)
        {
            PlantId = plantId;
            PlantStatus = plantStatus;
        }

        public Common.Domain.Copy.PlantStatuses.PlantStatus PlantStatus { get; }
        public string PlantId { get; }
    }
}
