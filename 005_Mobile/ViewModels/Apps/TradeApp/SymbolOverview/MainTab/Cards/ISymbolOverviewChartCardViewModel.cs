using System;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewChartCardViewModel : IEmbeddedChartViewModel
    {
        /// <summary>Null until a chart is made for the symbol.</summary>
        IChartViewModel ChartViewModel { get; }

        event Action ChartViewModelCreated;
    }
}
