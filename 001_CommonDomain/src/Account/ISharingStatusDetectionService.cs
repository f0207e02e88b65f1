using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
    public interface ISharingStatusDetectionService
    {
        /// <summary>
        /// Tells whether the account is unshared, shared with the user, or shared by the user.
        /// </summary>
        SharingStatus GetStatus(ICIdTraderAccount account);
    }
}
