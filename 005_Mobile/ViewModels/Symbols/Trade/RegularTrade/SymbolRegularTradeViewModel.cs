/*
 * Offers sell and buy commands over the symbol's quotes. Each command only calls the given action
 * with its side, so opening the order is left to the caller.
 */
using System;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    public sealed class SymbolRegularTradeViewModel : ViewModelBase, ISymbolRegularTradeViewModel
    {
        public SymbolRegularTradeViewModel(ISymbolQuotesViewModel quotesViewModel, Action<TradeSide> openOrder)
        {
            // The quotes view model is passed through as given, so updates made on it show here
            // too.
            SymbolInfoViewModel = quotesViewModel;
            SellCommand = new MobileCommand(() => openOrder(TradeSide.Sell));
            BuyCommand = new MobileCommand(() => openOrder(TradeSide.Buy));
        }

        public ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        public IMobileCommand SellCommand { get; }

        public IMobileCommand BuyCommand { get; }
    }
}
