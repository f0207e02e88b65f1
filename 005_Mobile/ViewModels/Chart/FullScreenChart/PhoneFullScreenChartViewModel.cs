using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart on a phone: the chart, its tools panel and sheets, the connection banner; back closes it.
    /// </summary>
    public sealed class PhoneFullScreenChartViewModel : ViewModelBase, IPhoneFullScreenChartViewModel
    {
        public PhoneFullScreenChartViewModel(
            IChartViewModel chartViewModel,
            IChartToolsPanelViewModel chartToolsPanelViewModel,
            IChartSheetViewModel chartSheetViewModel,
            IValueViewModel<ConnectionStatusType> connectionStatusViewModel,
            INavigationService navigationService)
        {
            ChartViewModel = chartViewModel;
            ChartToolsPanelViewModel = chartToolsPanelViewModel;
            ChartSheetViewModel = chartSheetViewModel;
            ConnectionStatusViewModel = connectionStatusViewModel;
            BackCommand = new MobileCommand(() => navigationService.Close(this));
        }

        public string AnalyticScreenId => "FullScreenChart";

        public IChartViewModel ChartViewModel { get; }

        public IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

        public IChartSheetViewModel ChartSheetViewModel { get; }

        public IValueViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }

        public IMobileCommand BackCommand { get; }
    }
}
