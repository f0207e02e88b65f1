/*
 * Computes the lowest equity stop loss allowed: a fixed 50 USD expressed in the current account's
 * currency. A defer exchanger between the USD asset and the account asset is created once both
 * asset providers are ready, and it is disposed when either reports not ready. Its change
 * notifications and these readiness transitions invalidate the cached value. While no exchanger
 * exists, or it cannot yet convert, the value is null. Dispose also disposes the account asset
 * provider, which this source owns.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    using Common.Domain.Account;
    using Common.Domain.Assets;
    using Copy.Assets;
    using Symbols.Exchangers;
    using Symbols.Exchangers.Defer;
    using ValueSources;

    public sealed class MinEquityStopLossValueSource : ValueSourcePerDependency<decimal?>, IMinEquityStopLossValueSource, IDeferExchangerChangedListener
    {
        /// <summary>
        /// This is the floor before conversion; it never changes, and only the exchanged amount
        /// moves.
        /// </summary>
        private const decimal MinEquityStopLossInUsd = 50.0M;
        private readonly ICurrentAccountAssetProvider _currentAccountAssetProvider;
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUsdAssetProvider _usdAssetProvider;
        private IDeferExchanger _deferExchanger;

        public MinEquityStopLossValueSource(
            IDeferExchangerFactory deferExchangerFactory,
            IUsdAssetProvider usdAssetProvider,
            ITradingAccountInfo tradingAccountInfo,
            ICurrentAccountAssetProvider currentAccountAssetProvider)
        {
            _deferExchangerFactory = deferExchangerFactory;
            _usdAssetProvider = usdAssetProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _currentAccountAssetProvider = currentAccountAssetProvider;

            _usdAssetProvider.Ready += OnProviderReady;
            _usdAssetProvider.NotReady += OnProviderNotReady;

            _currentAccountAssetProvider.Ready += OnProviderReady;
            _currentAccountAssetProvider.NotReady += OnProviderNotReady;

            TryCreateAndSubscribeExchanger();
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }

        /// <summary>
        /// Forwards a dependency invalidation to this source's own Invalidate.
        /// </summary>
        public void OnInvalidated()
        {
            Invalidate();
        }

        private void OnProviderNotReady()
        {
            UnsubscribeAndDisposeExchanger();
        }

        private void OnProviderReady()
        {
            TryCreateAndSubscribeExchanger();
        }

        private void TryCreateAndSubscribeExchanger()
        {
            // Both providers must be ready because the exchanger needs both assets; the check runs
            // after either one becomes ready, so whichever arrives second creates the exchanger.
            if (_usdAssetProvider.IsReady && _currentAccountAssetProvider.IsReady)
            {
                _deferExchanger = _deferExchangerFactory.CreateExchanger(
                    _usdAssetProvider.UsdAsset,
                    _currentAccountAssetProvider.CurrentAccountAsset,
                    _tradingAccountInfo);

                // Registers this instance for OnDeferExchangerChanged; the listener is removed
                // again before the exchanger is disposed.
                _deferExchanger.ChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }

        private void UnsubscribeAndDisposeExchanger()
        {
            // Tolerates repeated calls, such as both providers going not ready, or Dispose after a
            // not ready event.
            if (_deferExchanger == null)
            {
                return;
            }

            _deferExchanger.ChangedEvent.RemoveListener(this);

            _deferExchanger.Dispose();
            _deferExchanger = null;

            // Invalidates so that readers get null instead of a value from the released exchanger.
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            if (_deferExchanger == null)
            {
                return null;
            }

            if (_deferExchanger.CanExchange == false)
            {
                return null;
            }

            return _deferExchanger.Exchange(MinEquityStopLossInUsd);
        }

        public override void Dispose()
        {
            _usdAssetProvider.Ready -= OnProviderReady;
            _usdAssetProvider.NotReady -= OnProviderNotReady;

            _currentAccountAssetProvider.Ready -= OnProviderReady;
            _currentAccountAssetProvider.NotReady -= OnProviderNotReady;

            UnsubscribeAndDisposeExchanger();

            _currentAccountAssetProvider.Dispose();

            base.Dispose();
        }
    }
}
