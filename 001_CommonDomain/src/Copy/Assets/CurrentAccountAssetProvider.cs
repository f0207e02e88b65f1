/*
 * Keeps the asset that matches the selected account's deposit currency and exposes it through the
 * ready status inherited from the base class. A lookup starts at construction, whenever the asset
 * repository becomes ready, and whenever the selected account changes. An account change or a
 * repository not-ready event clears readiness until a newer lookup completes. A version counter
 * makes sure only the latest lookup's result is applied. Dispose detaches every handler and
 * cancels pending requests through the private token.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.Async.Extensions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Copy.Assets
{
    public class CurrentAccountAssetProvider : ReadyStatusProviderBase, ICurrentAccountAssetProvider
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private IAsset _currentAccountAsset;
        private int _lookupVersion;

        public CurrentAccountAssetProvider(IAssetRepository assetRepository,
            ISelectedAccountProvider selectedAccountProvider,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) :
            base(ThreadKind.Main)
        {
            _assetRepository = assetRepository;
            _selectedAccountProvider = selectedAccountProvider;

            _assetRepository.Ready += UpdateValue;
            _assetRepository.NotReady += OnAssetRepositoryNotReady;
            _selectedAccountProvider.SelectedAccountChanged += OnSelectedAccountChanged;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            UpdateValue();
        }

        public IAsset CurrentAccountAsset
        {
            get
            {
                // Reading while not ready throws, so consumers must check IsReady first.
                if (IsReady == false)
                    throw new InvalidOperationException("Cannot access CurrentAccountAsset when not ready");

                return _currentAccountAsset;
            }
            private set
            {
                _currentAccountAsset = value;
                // Assigning the asset is the only place here that marks the provider ready.
                IsReady = true;
            }
        }

        private void UpdateValue()
        {
            // With no ready repository or no selected account nothing is requested, and the
            // provider waits for the next Ready or account-change event.
            if (_assetRepository.IsReady == false)
                return;

            var selectedAccount = _selectedAccountProvider.SelectedAccount;
            if (selectedAccount == null)
                return;

            // Requests are not cancelled on account switch, only on Dispose, so an older lookup
            // that finishes late is ignored in favour of the newest one.
            var lookupVersion = ++_lookupVersion;
            _assetRepository.GetAssetByNameAsync(selectedAccount.DepositCurrency, _privateCancellationToken.SystemThreadingToken).OnSuccess(r =>
            {
                // Example: account A starts lookup 1 and account B starts lookup 2. If lookup 1
                // completes last, 1 != 2 and its result is dropped.
                if (lookupVersion != _lookupVersion)
                    return;

                CurrentAccountAsset = r.Asset.NotNull();
            });
        }

        private void OnSelectedAccountChanged()
        {
            IsReady = false;
            UpdateValue();
        }

        private void OnAssetRepositoryNotReady()
        {
            IsReady = false;
        }

        public void Dispose()
        {
            _assetRepository.Ready -= UpdateValue;
            _assetRepository.NotReady -= OnAssetRepositoryNotReady;
            _selectedAccountProvider.SelectedAccountChanged -= OnSelectedAccountChanged;

            _privateCancellationToken.TryCancel();
        }
    }
}
