using Common.Domain.Analytic;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// What the full-screen chart's tools of the selected position, order, price alert, crosshair and drawing work
    /// through. The trade services open charts themselves, so they are asked for when a chart is shown.
    /// </summary>
    [Export(typeof(ChartToolsServices))]
    public sealed class ChartToolsServices
    {
        private readonly IFactory<TradeServices> _tradeServices;

        public ChartToolsServices(IFactory<TradeServices> tradeServices, IPriceAlertService priceAlertService, ISymbolQuoteSource quoteSource,
                                  IColorSelectionService colorSelectionService, IAnalyticService analyticService)
        {
            _tradeServices = tradeServices;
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
    }
}
