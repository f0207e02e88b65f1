/*
 * Tries to open the platform store or its rating page; both return void, so callers learn nothing
 * about success.
 */
namespace Common.Domain.Application
{
    public interface IPlatformStoreService
    {
        void TryGoToStore();

        void TryGoToApplicationRatingPage();
    }
}
