/*
 * Builds equity stop loss value sources for a follower or for an account being selected. The
 * singleton holds the shared dependencies, and each Create method returns a new source bound to
 * the provider it is given, so the caller owns and disposes what it gets. The maximum source reads
 * follower equity and currency digits. Both minimum variants share one implementation and differ
 * only in which current account asset provider is created for them.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    using Common.Domain.Assets;
    using Copy.Assets;
    using Core.Container;
    using Core.Container.Attributes;
    using Copy.Followers.Equity;
    using CopyingManagement.StartCopying.AccountSelector;
    using Repositories;
    using Symbols.Exchangers;

    [Export(
        InstanceKind.Singleton,
        new[] { typeof(IEquityStopLossValueSourceFactory) })]
    public sealed class EquityStopLossValueSourceFactory : IEquityStopLossValueSourceFactory
    {
        private readonly ICurrentAccountAssetProviderFactory _currentAccountAssetProviderFactory;
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly Common.Domain.Account.ITradingAccountInfo _tradingAccountInfo;
        private readonly IUsdAssetProvider _usdAssetProvider;

        public EquityStopLossValueSourceFactory(
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
            IDeferExchangerFactory deferExchangerFactory,
            IUsdAssetProvider usdAssetProvider,
            Common.Domain.Account.ITradingAccountInfo tradingAccountInfo,
            ICurrentAccountAssetProviderFactory currentAccountAssetProviderFactory)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _deferExchangerFactory = deferExchangerFactory;
            _usdAssetProvider = usdAssetProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _currentAccountAssetProviderFactory = currentAccountAssetProviderFactory;
        }

        // The follower provider is passed through, so the source tracks whichever follower the
        // provider currently holds and rebuilds its inputs when that follower is replaced.
        public IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new MaxEquityStopLossValueSource(followerProvider, _followerEquityValueSourceFactory, _followerCurrencyDigitsValueSourceFactory);
        }

        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider)
        {
            // A fresh asset provider is made for each source; MinEquityStopLossValueSource
            // disposes it in its own Dispose, so it must not be shared.
            ICurrentAccountAssetProvider currentAccountAssetProvider = _currentAccountAssetProviderFactory.CreateForFollower(followerProvider);

            return new MinEquityStopLossValueSource(_deferExchangerFactory, _usdAssetProvider, _tradingAccountInfo, currentAccountAssetProvider);
        }

        // Same as the follower variant, except the account asset comes from the selected account
        // provider; ownership of the created asset provider passes in the same way.
        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider)
        {
            ICurrentAccountAssetProvider currentAccountAssetProvider = _currentAccountAssetProviderFactory.CreateForSelectedAccount(selectedAccountProvider);

            return new MinEquityStopLossValueSource(_deferExchangerFactory, _usdAssetProvider, _tradingAccountInfo, currentAccountAssetProvider);
        }
    }
}
