using System;
using Common.Domain.Analytic;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Signals.Common;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// What the full-screen chart's tools of the selected position, order, price alert, crosshair and drawing work
    /// through, and its order tool and target trades. The trade services open charts themselves, so they (and the overview's
    /// services, which hold them) are asked for when a chart is shown.
    /// </summary>
    [Export(typeof(ChartToolsServices))]
    public sealed class ChartToolsServices
    {
        private readonly IFactory<TradeServices> _tradeServices;
        private readonly IFactory<SymbolOverviewServices> _symbolServices;
        private readonly SymbolRepository _symbols;

        public ChartToolsServices(IFactory<TradeServices> tradeServices, IPriceAlertService priceAlertService, ISymbolQuoteSource quoteSource,
                                  IColorSelectionService colorSelectionService, IAnalyticService analyticService,
                                  IFactory<SymbolOverviewServices> symbolServices, SymbolRepository symbols)
        {
            _tradeServices = tradeServices;
            _symbolServices = symbolServices;
            _symbols = symbols;
            PriceAlertService = priceAlertService;
            QuoteSource = quoteSource;
            ColorSelectionService = colorSelectionService;
            AnalyticService = analyticService;
        }

        public TradeServices TradeServices => _tradeServices.Create();

        public IPriceAlertService PriceAlertService { get; }

        public ISymbolQuoteSource QuoteSource { get; }

        public IColorSelectionService ColorSelectionService { get; }

        public IAnalyticService AnalyticService { get; }

        /// <summary>
        /// The order tool of the symbol's chart, its pending orders placed at the price <paramref name="middlePrice"/> gives;
        /// null while the broker's symbols are not loaded or lack it.
        /// </summary>
        public ChartSymbolTradeSheetViewModel CreateSymbolTradeSheet(string symbolName, Func<double?> middlePrice)
        {
            ISymbol symbol = _symbols.Find(symbolName);
            return symbol == null ? null : new ChartSymbolTradeSheetViewModel(symbol, _symbolServices.Create(), middlePrice);
        }

        /// <summary>
        /// Trading a Trading Central target on its side, with its target as take profit and its pivot as stop loss; null when
        /// its symbol is unknown.
        /// </summary>
        public TargetTradeViewModel CreateTargetTrade(ITradingCentralTarget target)
        {
            ISymbol symbol = _symbols.Find(target.SymbolName);
            return symbol == null
                ? null
                : new TargetTradeViewModel(symbol, target.TradeSide, (decimal)target.TargetPrice, (decimal)target.PivotPrice, _symbolServices.Create());
        }
    }
}
