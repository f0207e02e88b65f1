/*
 * Groups the symbol's info and quotes for the trade header, with the favorite and status buttons
 * always visible. Disposing it disposes the info view model if that is disposable; the quotes view
 * model is not disposed here.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    public sealed class SymbolTradeHeaderViewModel : ViewModelBase, ISymbolTradeHeaderViewModel, IDisposable
    {
        public SymbolTradeHeaderViewModel(ISymbolInfoViewModel infoViewModel, ISymbolQuotesViewModel quotesViewModel)
        {
            InfoViewModel = infoViewModel;
            QuotesViewModel = quotesViewModel;
        }

        public ISymbolInfoViewModel InfoViewModel { get; }

        public ISymbolQuotesViewModel QuotesViewModel { get; }

        public FavoriteButtonStatus FavoriteButtonStatus => FavoriteButtonStatus.Visible;

        public StatusButtonStatus StatusButtonStatus => StatusButtonStatus.Visible;

        public void Dispose()
        {
            (InfoViewModel as IDisposable)?.Dispose();
        }
    }
}
