/*
 * Container-registered single instance that hands out StrategyAlreadyCopiedValueSource objects,
 * all sharing its one FollowerRepository. Each Create call builds a new source that subscribes to
 * repository and account events in its constructor. The caller owns the source and disposes it to
 * detach those handlers.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    [Export(InstanceKind.SingleInstance, typeof(IStrategyAlreadyCopiedValueSourceFactory))]
    public class StrategyAlreadyCopiedValueSourceFactory : IStrategyAlreadyCopiedValueSourceFactory
    {
        private readonly FollowerRepository _followerRepository;

        public StrategyAlreadyCopiedValueSourceFactory(FollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public IStrategyAlreadyCopiedValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            return new StrategyAlreadyCopiedValueSource(_followerRepository, strategyProvider, selectedAccountProvider);
        }
    }
}
