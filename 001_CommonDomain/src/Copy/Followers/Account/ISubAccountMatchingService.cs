/*
 * Tests whether a trader account matches a follower as its sub-account.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.Account
{
    public interface ISubAccountMatchingService
    {
        bool CheckIfAccountMatchesFollower(ICIdTraderAccount subAccount, IFollower follower);
    }
}
