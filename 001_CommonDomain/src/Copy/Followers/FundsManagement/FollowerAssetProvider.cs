/*
 * Resolves the asset for a follower's account currency and reports ready only while that asset is
 * known. When the follower provider has a follower, a currency name source is created for it. Each
 * change of that name, or the asset repository becoming ready, marks the provider not ready and
 * starts an asynchronous repository lookup by name. A successful lookup stores the asset and sets
 * the provider ready again. Either dependency going not ready drops readiness, and losing the
 * repository also cancels the pending lookup.
 */
namespace Common.Domain.Copy.Followers.FundsManagement
{
    using System;
    using System.Threading.Tasks;
    using Application.Ready;
    using Async;
    using Assets;
    using Core.Container;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Exceptions;
    using Core.Framework.Extension.Threading;
    using Promises;
    using Repositories;
    using Repositories.Assets;

    public sealed class FollowerAssetProvider : ReadyStatusProviderBase, ICurrentAccountAssetProvider
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private Symbols.IAsset _currentAccountAsset;
        private IFollowerCurrencyNameValueSource _followerCurrencyNameValueSource;

        public FollowerAssetProvider(
            IRepositoryItemProvider<IFollower> followerProvider,
            IAssetRepository assetRepository,
            IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(ThreadKind.SetToMainOnCreate)
        {
            _followerProvider = followerProvider;
            _assetRepository = assetRepository;
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;

            // Wraps the lookup so that UpdateAsset can start it and OnAssetRepositoryNotReady can
            // cancel it.
            _singularAsyncOperation = singularAsyncOperationFactory.Create(RequestAssetFromRepositoryAsync);

            _followerProvider.Ready += OnFollowerProviderReady;
            _followerProvider.NotReady += OnFollowerProviderNotReady;

            _assetRepository.Ready += AssetRepositoryReady;
            _assetRepository.NotReady += OnAssetRepositoryNotReady;

            // Handles a follower that is already present at construction, without waiting for a
            // Ready event.
            TryCreateCurrencyNameValueSource();
        }

        public Symbols.IAsset CurrentAccountAsset
        {
            get
            {
                // Guards against reading a stale or missing asset: callers must check IsReady or
                // wait for Ready first.
                if (IsReady == false)
                {
                    throw new InvalidOperationException("Cannot access CurrentAccountAsset when not ready");
                }

                return _currentAccountAsset;
            }
            private set
            {
                _currentAccountAsset = value;
                // This setter is the only place in this class where readiness turns true, so being
                // ready here means an asset was stored.
                IsReady = true;
            }
        }

        private void OnFollowerProviderNotReady()
        {
            UnsubscribeAndDisposeCurrencyValueSource();
            IsReady = false;
        }

        private void UnsubscribeAndDisposeCurrencyValueSource()
        {
            if (_followerCurrencyNameValueSource != null)
            {
                _followerCurrencyNameValueSource.Invalidated -= UpdateAsset;

                _followerCurrencyNameValueSource.Dispose();
                _followerCurrencyNameValueSource = null;
            }
        }

        private void OnFollowerProviderReady()
        {
            TryCreateCurrencyNameValueSource();
        }

        private void TryCreateCurrencyNameValueSource()
        {
            // With no follower, no source is created and no lookup starts.
            if (_followerProvider.Item != null)
            {
                _followerCurrencyNameValueSource = _followerCurrencyNameValueSourceFactory.Create(_followerProvider.Item);
                _followerCurrencyNameValueSource.Invalidated += UpdateAsset;

                UpdateAsset();
            }
        }

        private void AssetRepositoryReady()
        {
            UpdateAsset();
        }

        private void OnAssetRepositoryNotReady()
        {
            IsReady = false;
            _singularAsyncOperation.Cancel();
        }

        private void UpdateAsset()
        {
            // Readiness drops before the lookup so that CurrentAccountAsset cannot return the
            // previous currency's asset while the new one is fetched.
            IsReady = false;
            _singularAsyncOperation.Start(null);
        }

        private async Task RequestAssetFromRepositoryAsync(IPublicCancellationToken token)
        {
            // Each condition is checked again when the operation runs, since the repository or the
            // name may have changed after Start; if any check fails, the provider stays not ready.
            if (_assetRepository.IsReady &&
                _followerCurrencyNameValueSource?.Value != null &&
                token.IsCanceled == false)
            {
                AssetPromiseResult result = await _assetRepository.GetAssetByNameAsync(_followerCurrencyNameValueSource.Value, token.SystemThreadingToken);
                if (result.Succeed)
                {
                    // A failed lookup leaves the provider not ready until the next update.
                    CurrentAccountAsset = result.Asset.NotNull();
                }
            }
        }

        public void Dispose()
        {
            _assetRepository.NotReady -= OnAssetRepositoryNotReady;
            _assetRepository.Ready -= AssetRepositoryReady;

            _followerProvider.Ready -= OnFollowerProviderReady;
            _followerProvider.NotReady -= OnFollowerProviderNotReady;

            UnsubscribeAndDisposeCurrencyValueSource();

            _singularAsyncOperation.Dispose();
        }
    }
}
