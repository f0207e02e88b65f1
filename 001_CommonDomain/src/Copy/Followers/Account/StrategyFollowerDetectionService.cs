/*
 * Searches the follower repository for followers of a given strategy provider, matched by Id,
 * whose parent is the given account. The parent test is delegated to the parent-account checking
 * service. One method answers yes or no, and the other returns the matching follower or null.
 */
using System.Linq;
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.Account
{
    /// <inheritdoc />
    [Export(InstanceKind.SingleInstance, typeof(IStrategyFollowerDetectionService))]
    public class StrategyFollowerDetectionService : IStrategyFollowerDetectionService
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        public StrategyFollowerDetectionService(IFollowerRepository followerRepository,
            IParentAccountCheckingService parentAccountCheckingService)
        {
            _followerRepository = followerRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
        }

        /// <inheritdoc />
        public bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            // Any stops at the first match and tolerates several matching followers.
            return _followerRepository.Followers.Any(follower =>
                follower.StrategyProvider.Id == strategyProvider.Id &&
                _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }

        /// <inheritdoc />
        public IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account)
        {
            // SingleOrDefault returns null when nothing matches but throws
            // InvalidOperationException if two followers match, so it expects at most one follower
            // per strategy and parent account.
            var follower = _followerRepository.Followers.SingleOrDefault(followerFromRepository =>
                followerFromRepository.StrategyProvider.Id == strategyProvider.Id &&
                _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, followerFromRepository));

            return follower;
        }
    }

}
