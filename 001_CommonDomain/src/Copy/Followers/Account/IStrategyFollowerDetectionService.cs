/*
 * Tells whether an account already follows a strategy provider, and finds that follower for the
 * same provider and account pair.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.Account
{
    public interface IStrategyFollowerDetectionService
    {
        bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account);

        IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account);
    }
}
