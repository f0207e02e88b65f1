using System;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// A single tap trades when single-tap trading is on, otherwise a double tap does; the mode is asked at each tap, so a
    /// change in the settings reaches a screen already open.
    /// </summary>
    public sealed class SymbolQuickTradeViewModel : ViewModelBase, ISymbolQuickTradeViewModel
    {
        public SymbolQuickTradeViewModel(
            ISymbolQuotesViewModel quotesViewModel,
            ISizeViewModel sizeViewModel,
            Func<bool> isSingleTap,
            Action<TradeSide, decimal> trade)
        {
            QuotesViewModel = quotesViewModel;
            SizeViewModel = sizeViewModel;
            // The single-tap commands also keep the buttons enabled, so they always run; they trade only in
            // single-tap mode.
            SellCommand = new MobileCommand(() => Trade(isSingleTap(), TradeSide.Sell));
            BuyCommand = new MobileCommand(() => Trade(isSingleTap(), TradeSide.Buy));
            SellDoubleTapCommand = new MobileCommand(() => Trade(!isSingleTap(), TradeSide.Sell));
            BuyDoubleTapCommand = new MobileCommand(() => Trade(!isSingleTap(), TradeSide.Buy));

            void Trade(bool isThisTap, TradeSide side)
            {
                if (isThisTap)
                {
                    trade(side, sizeViewModel.SizeValuesViewModel.Value);
                }
            }
        }

        public ISymbolQuotesViewModel QuotesViewModel { get; }

        public ISizeViewModel SizeViewModel { get; }

        public bool AllowEdit => true;

        public bool ShowMarketSentiments => false;

        public IMobileCommand SellCommand { get; }

        public IMobileCommand SellDoubleTapCommand { get; }

        public IMobileCommand BuyCommand { get; }

        public IMobileCommand BuyDoubleTapCommand { get; }
    }
}
