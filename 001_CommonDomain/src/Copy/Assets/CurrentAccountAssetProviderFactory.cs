/*
 * Builds ICurrentAccountAssetProvider instances from one of two sources: a follower, through
 * FollowerAssetProvider, or the currently selected account, through CurrentAccountAssetProvider.
 * The shared dependencies are injected once into this single-instance factory, and each new
 * provider gets only the subset it needs, so callers supply just the follower or the account
 * provider. Each call returns a new provider and the factory keeps no reference to it, so
 * disposing it is up to the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Async;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Assets;

namespace Common.Domain.Copy.Assets
{
    [Export(InstanceKind.SingleInstance, typeof(ICurrentAccountAssetProviderFactory))]
    public class CurrentAccountAssetProviderFactory : ICurrentAccountAssetProviderFactory
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public CurrentAccountAssetProviderFactory(IAssetRepository assetRepository,
            IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _assetRepository = assetRepository;
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }


        public ICurrentAccountAssetProvider CreateForFollower(IRepositoryItemProvider<IFollower> followerProvider)
        {
            // The follower variant uses the currency-name source factory and singular async
            // operations instead of the cancellation token factory.
            return new FollowerAssetProvider(followerProvider, _assetRepository, _followerCurrencyNameValueSourceFactory, _singularAsyncOperationFactory);
        }

        public ICurrentAccountAssetProvider CreateForSelectedAccount(ISelectedAccountProvider selectedAccountProvider)
        {
            // The selected-account variant subscribes to repository and account events in its
            // constructor and starts a lookup immediately.
            return new CurrentAccountAssetProvider(
                _assetRepository,
                selectedAccountProvider, _privateCancellationTokenFactory);
        }
    }
}
