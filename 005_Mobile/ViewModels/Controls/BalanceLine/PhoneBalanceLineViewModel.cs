/*
 * Composes the phone balance line from page view models that it builds here with the same
 * services, and decides which pages are offered. Whenever its own figures change it rebuilds the
 * page list. Balance comes first, USD balance only for a known non-USD deposit currency, then free
 * margin and sessions, and bonuses only when the bonus services exist and some bonus is non-zero.
 * After every rebuild it keeps State on a listed page and raises the tab count, index, visibility
 * and command state. The next-page command cycles through the list.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Bonuses;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Exchangers;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The phone's balance line: balance, balance in USD (accounts in another currency), free
    /// margin, trading sessions and bonuses (accounts with a bonus); a tap shows the next page,
    /// after the last the first.
    /// </summary>
    [Export(typeof(IBalanceLineViewModel), InstanceKind.MultiInstance)]
    public class PhoneBalanceLineViewModel : ViewModelBase, IBalanceLineViewModel, IDisposable
    {
        private readonly CurrentAccountFigures _figures;
        private readonly MobileCommand _switchToNextPageCommand;
        /// <summary>
        /// The list is replaced as a whole on each rebuild and never edited in place, so
        /// SwitchToNextPage and the index properties see one consistent list.
        /// </summary>
        private List<BalanceLineState> _pages = new List<BalanceLineState>();
        private BalanceLineState _state = BalanceLineState.BalancePage;

        public PhoneBalanceLineViewModel(
            ITradingAccountInfoRepository accountRepository = null,
            IAccountCalculatedInfoProvider calculatedInfoProvider = null,
            IAssetRepository assetRepository = null,
            IDeferExchangerFactory exchangerFactory = null,
            IBonusTransactionRepository bonusTransactionRepository = null,
            IRealizedBonusProvider realizedBonusProvider = null)
        {
            _figures = new CurrentAccountFigures(accountRepository, calculatedInfoProvider);
            BalancePageViewModel = new BalancePageViewModel(accountRepository, calculatedInfoProvider);
            BalanceInUsdPageViewModel = new BalanceInUsdPageViewModel(accountRepository, calculatedInfoProvider, assetRepository, exchangerFactory);
            FreeMarginPageViewModel = new FreeMarginPageViewModel(accountRepository, calculatedInfoProvider);
            TradingSessionsPageViewModel = new TradingSessionsPageViewModel();
            // Both bonus services are needed; if either is missing, the bonuses page is never
            // offered and its property stays null.
            if (bonusTransactionRepository != null && realizedBonusProvider != null)
            {
                BonusesPageViewModel = new BonusesPageViewModel(bonusTransactionRepository, realizedBonusProvider);
            }

            // The condition reads _pages on every check, so it reflects the list from the latest
            // rebuild.
            _switchToNextPageCommand = new MobileCommand(SwitchToNextPage, () => _pages.Count > 1);
            _figures.Changed += UpdatePages;
            UpdatePages();
        }

        public IMobileCommand SwitchToNextPageCommand => _switchToNextPageCommand;

        public BalanceLineState State
        {
            get => _state;
            private set
            {
                if (SetProperty(ref _state, value))
                {
                    RaisePropertyChanged(nameof(SelectedTabIndex));
                }
            }
        }

        public int TabsCount => _pages.Count;

        /// <summary>
        /// A state missing from the list gives IndexOf -1, which is clamped to 0 so the first tab
        /// is selected.
        /// </summary>
        public int SelectedTabIndex => Math.Max(0, _pages.IndexOf(_state));

        public bool IsVisibleOnMainMenu => _figures.Account != null;

        public IBalancePageViewModel BalancePageViewModel { get; }

        public IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        public IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        public ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        public void Dispose()
        {
            _figures.Changed -= UpdatePages;
            _figures.Dispose();
            _switchToNextPageCommand.Dispose();
            (BalancePageViewModel as IDisposable)?.Dispose();
            (BalanceInUsdPageViewModel as IDisposable)?.Dispose();
            (FreeMarginPageViewModel as IDisposable)?.Dispose();
            (TradingSessionsPageViewModel as IDisposable)?.Dispose();
            (BonusesPageViewModel as IDisposable)?.Dispose();
        }

        private void SwitchToNextPage()
        {
            var index = _pages.IndexOf(_state);
            // The index wraps around: with pages Balance, FreeMargin and Sessions and the state on
            // Sessions (index 2), (2 + 1) % 3 = 0 goes back to Balance.
            State = _pages[(index + 1) % _pages.Count];
        }

        private void UpdatePages()
        {
            var pages = new List<BalanceLineState> { BalanceLineState.BalancePage };
            var currency = _figures.CurrencyName;
            // An unknown currency, which is empty while there is no account, adds no USD page, and
            // neither does a USD account.
            if (!string.IsNullOrEmpty(currency) && !string.Equals(currency, Controls.BalanceLine.BalanceInUsdPageViewModel.Usd, StringComparison.OrdinalIgnoreCase))
            {
                pages.Add(BalanceLineState.BalanceInUsdPage);
            }

            pages.Add(BalanceLineState.FreeMarginPage);
            pages.Add(BalanceLineState.TradingSessionsPage);
            if (BonusesPageViewModel != null && HasBonus())
            {
                pages.Add(BalanceLineState.BonusesPage);
            }

            _pages = pages;
            // If the current page has disappeared, for example because the bonus dropped to zero
            // while it was shown, the state falls back to the balance page. The field is set
            // directly, and SelectedTabIndex is raised below in any case.
            if (!_pages.Contains(_state))
            {
                _state = BalanceLineState.BalancePage;
                RaisePropertyChanged(nameof(State));
            }

            RaisePropertyChanged(nameof(TabsCount));
            RaisePropertyChanged(nameof(SelectedTabIndex));
            RaisePropertyChanged(nameof(IsVisibleOnMainMenu));
            // Lets bound controls check the command's condition again against the new list.
            _switchToNextPageCommand.RaiseCanExecuteChanged();
        }

        private bool HasBonus()
        {
            var account = _figures.Account;
            // Any non-zero bonus counts, including a negative one; missing values count as zero.
            return (_figures.Calculated?.ActiveBonus ?? 0m) != 0m
                || (account?.BonusFromBroker ?? 0m) != 0m
                || (account?.BonusFromPartner ?? 0m) != 0m;
        }
    }
}
