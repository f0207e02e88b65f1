using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// The position's symbol on a chart; a double tap opens it full screen.
    /// </summary>
    public sealed class ModifyPositionChartTabViewModel : ViewModelBase, ITabViewModel, ITitleProvider
    {
        public ModifyPositionChartTabViewModel(IChartViewModel chartViewModel, Action<IChartViewModel> showFullScreen)
        {
            ChartViewModel = chartViewModel;
            ShowFullScreenChartCommand = new MobileCommand(() => showFullScreen(ChartViewModel), () => ChartViewModel != null);
        }

        public string Title => "Chart";

        public IChartViewModel ChartViewModel { get; }

        public IMobileCommand ShowFullScreenChartCommand { get; }
    }
}
