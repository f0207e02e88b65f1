using System;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The full-screen chart's order tool, trading the chart's symbol: its header with moving prices, its market buttons (quick
    /// trade ones, which send the order at once, while quick trade is on, else ones that open the new order screen) and its
    /// pending order kinds, each placed at the price in the middle of the chart; a long tap on a kind opens the new order screen
    /// on it.
    /// </summary>
    public sealed class ChartSymbolTradeSheetViewModel : ViewModelBase, IChartSymbolTradeSheetViewModel, IDisposable
    {
        private readonly SymbolQuotesFeed _feed;
        private readonly SymbolTradeHeaderViewModel _header;

        public ChartSymbolTradeSheetViewModel(ISymbol symbol, SymbolOverviewServices services, Func<double?> middlePrice)
        {
            _feed = new SymbolQuotesFeed(services.QuoteSource, symbol.Name);
            _header = services.CreateTradeHeader(symbol, _feed.Quotes);
            var size = services.CreateTradeSize(symbol);
            var trade = new SymbolTradeViewModel(
                services.QuickTradeSettings.IsEnabled ? services.CreateQuickTrade(symbol, _feed.Quotes, size) : null,
                new SymbolRegularTradeViewModel(_feed.Quotes, side => services.OpenOrder(symbol, side)));
            SymbolPendingOrderViewModel pending = null;
            decimal sizeUnit = services.TradeServices.SizeUnit(symbol);
            pending = new SymbolPendingOrderViewModel(size, (orderType, side, sizeValue) =>
            {
                double? price = middlePrice();
                services.TradeServices.Send(new NewOrderRequest(symbol, orderType, side, sizeValue * sizeUnit,
                    price.HasValue ? Math.Round((decimal)price.Value, symbol.Digits) : null, null, null, false, null, null), "Chart");
            });
            SymbolTradeWithInfoViewModel = new SymbolTradeWithInfoViewModel(_header, trade, pending, false,
                orderType => services.OpenOrder(symbol, pending.TradeSide, orderType));
        }

        public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

        public void Dispose()
        {
            _feed.Dispose();
            _header.Dispose();
        }
    }
}
