using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// The position's symbol on a chart; a double tap opens it full screen, a tap on the period opens
    /// the favourite periods to switch to. The tab owns the chart and disposes it.
    /// </summary>
    public sealed class ModifyPositionChartTabViewModel : ViewModelBase, ITabViewModel, ITitleProvider, IEmbeddedChartViewModel, IDisposable
    {
        public ModifyPositionChartTabViewModel(IChartViewModel chartViewModel, IChartContextViewModel chartContext, Action<IChartViewModel> showFullScreen, Action switchTimeFrame)
        {
            ChartViewModel = chartViewModel;
            ChartFramePeriodViewModel = chartContext;
            ShowFullScreenChartCommand = new MobileCommand(() => showFullScreen(ChartViewModel), () => ChartViewModel != null);
            SwitchTimeFrameShortTapCommand = new MobileCommand(switchTimeFrame, () => ChartFramePeriodViewModel != null);
        }

        public string Title => "Chart";

        public IChartViewModel ChartViewModel { get; }

        public IChartContextViewModel ChartFramePeriodViewModel { get; }

        public IMobileCommand ShowFullScreenChartCommand { get; }

        public IMobileCommand SwitchTimeFrameShortTapCommand { get; }

        public void Dispose()
        {
            (ChartViewModel as IDisposable)?.Dispose();
        }
    }
}
