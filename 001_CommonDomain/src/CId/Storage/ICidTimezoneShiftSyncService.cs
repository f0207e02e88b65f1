/*
 * Declares a sync service for the timezone shift with a single Start entry point.
 */
namespace Common.Domain.CId.Storage
{
    public interface ICidTimezoneShiftSyncService
    {
        void Start();
    }
}
