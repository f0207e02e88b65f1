/*
 * Sharing state of an account, as returned by ISharingStatusDetectionService.GetStatus.
 */
namespace Common.Domain.Account
{
    public enum SharingStatus
    {
        Unshared,
        SharedWithMe,
        SharedByMe
    }
}
