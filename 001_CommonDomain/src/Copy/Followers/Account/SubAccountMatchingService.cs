/*
 * Treats an account as matching a follower when trader login, environment and plant id all equal
 * the follower's. Any mismatch gives false.
 */
using Core.Container.Attributes;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.Account
{
    [Export(InstanceKind.SingleInstance, typeof(ISubAccountMatchingService))]
    public class SubAccountMatchingService : ISubAccountMatchingService
    {
        public bool CheckIfAccountMatchesFollower(ICIdTraderAccount subAccount, IFollower follower)
        {
            return follower.TraderLogin == subAccount.TraderLogin
                   && follower.Environment == subAccount.Environment
                   && follower.PlantId == subAccount.PlantId;
        }
    }
}
