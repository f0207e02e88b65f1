/*
 * Extends the balance page so its texts are in US dollars. On every change of the figures it
 * checks the deposit currency. For a new non-USD currency it drops any old exchanger and looks up
 * both assets asynchronously, then builds an exchanger and listens to it, so each exchanger change
 * refreshes every property. Convert passes USD amounts through and gives null, shown as "-", while
 * no usable exchanger exists. Dispose cancels pending lookups and releases the exchanger.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance page's figures in US dollars: as they are for a USD account, else through an
    /// exchanger from the deposit currency, "-" until it can exchange.
    /// </summary>
    [Export(typeof(IBalanceInUsdPageViewModel), InstanceKind.MultiInstance)]
    public class BalanceInUsdPageViewModel : BalancePageViewModel, IBalanceInUsdPageViewModel, IDeferExchangerChangedListener
    {
        public const string Usd = "USD";

        private readonly IAssetRepository _assetRepository;
        private readonly IDeferExchangerFactory _exchangerFactory;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
        private IDeferExchanger _exchanger;
        private string _exchangerFromCurrency;

        public BalanceInUsdPageViewModel(
            ITradingAccountInfoRepository accountRepository = null,
            IAccountCalculatedInfoProvider calculatedInfoProvider = null,
            IAssetRepository assetRepository = null,
            IDeferExchangerFactory exchangerFactory = null)
            : base(accountRepository, calculatedInfoProvider)
        {
            _assetRepository = assetRepository;
            _exchangerFactory = exchangerFactory;
            // This runs alongside the base class's own handler; the first call covers an account
            // that is already present at construction.
            Figures.Changed += UpdateExchangerIfNeeded;
            UpdateExchangerIfNeeded();
        }

        protected override string CurrencyName => Usd;

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            OnFiguresChanged();
        }

        public override void Dispose()
        {
            Figures.Changed -= UpdateExchangerIfNeeded;
            _cancellation.Cancel();
            ReleaseExchanger();
            base.Dispose();
        }

        protected override decimal? Convert(decimal? amountInDepositCurrency)
        {
            if (amountInDepositCurrency == null)
            {
                return null;
            }

            // The comparison ignores case, so "usd" counts as USD too.
            if (string.Equals(Figures.CurrencyName, Usd, StringComparison.OrdinalIgnoreCase))
            {
                return amountInDepositCurrency;
            }

            // A missing exchanger and one that cannot exchange both give null, which FormatMoney
            // shows as "-" and SignOf treats as zero.
            return _exchanger != null && _exchanger.CanExchange ? _exchanger.Exchange(amountInDepositCurrency.Value) : (decimal?)null;
        }

        private void UpdateExchangerIfNeeded()
        {
            var account = Figures.Account;
            var currency = Figures.CurrencyName;
            // Returns early when there is no account, the services are absent, or the currency is
            // unknown, USD or the same as last time. Repeated Changed events for one currency
            // therefore create nothing new.
            if (account == null || currency == _exchangerFromCurrency || _assetRepository == null || _exchangerFactory == null
                || string.IsNullOrEmpty(currency) || string.Equals(currency, Usd, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // The currency is recorded before the lookups start, so a lookup that finishes after a
            // later switch can tell it is stale.
            _exchangerFromCurrency = currency;
            ReleaseExchanger();
            // The task is not awaited; results that arrive after another currency switch are
            // dropped by the check in CreateExchangerAsync.
            _ = CreateExchangerAsync(account, currency);
        }

        private async Task CreateExchangerAsync(ITradingAccountInfo account, string currency)
        {
            var from = await _assetRepository.GetAssetByNameAsync(currency, _cancellation.Token);
            var to = await _assetRepository.GetAssetByNameAsync(Usd, _cancellation.Token);
            // Builds the exchanger only if Dispose has not run, both assets were found and the
            // currency is still the latest one asked for. For example, after EUR then GBP in quick
            // succession, the EUR lookup sees "GBP" recorded and returns, so only the GBP lookup
            // yields an exchanger.
            if (_cancellation.IsCancellationRequested || from?.Asset == null || to?.Asset == null || currency != _exchangerFromCurrency)
            {
                return;
            }

            _exchanger = _exchangerFactory.CreateExchanger(from.Asset, to.Asset, account);
            _exchanger.ChangedEvent.AddListener(this);
            OnFiguresChanged();
        }

        private void ReleaseExchanger()
        {
            if (_exchanger == null)
            {
                return;
            }

            _exchanger.ChangedEvent.RemoveListener(this);
            _exchanger.Dispose();
            _exchanger = null;
        }
    }
}
