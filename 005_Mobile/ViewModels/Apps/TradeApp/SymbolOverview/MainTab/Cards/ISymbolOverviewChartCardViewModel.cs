using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewChartCardViewModel : INotifyPropertyChanged
    {
        /// <summary>Null until a chart is made for the symbol.</summary>
        IChartViewModel ChartViewModel { get; }

        event Action ChartViewModelCreated;

        IMobileCommand ShowFullScreenChartCommand { get; }
    }
}
