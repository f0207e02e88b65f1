using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The small chart of the symbol; a double tap opens it full screen once it exists.
    /// </summary>
    public sealed class SymbolOverviewChartCardViewModel : ViewModelBase, ISymbolOverviewChartCardViewModel
    {
        private readonly MobileCommand _showFullScreenChartCommand;
        private IChartViewModel _chartViewModel;

        public SymbolOverviewChartCardViewModel(Action<IChartViewModel> showFullScreen)
        {
            _showFullScreenChartCommand = new MobileCommand(() => showFullScreen(_chartViewModel), () => _chartViewModel != null);
        }

        public event Action ChartViewModelCreated;

        public IChartViewModel ChartViewModel => _chartViewModel;

        public IMobileCommand ShowFullScreenChartCommand => _showFullScreenChartCommand;

        public void SetChart(IChartViewModel chartViewModel)
        {
            SetProperty(ref _chartViewModel, chartViewModel, nameof(ChartViewModel));
            _showFullScreenChartCommand.RaiseCanExecuteChanged();
            ChartViewModelCreated?.Invoke();
        }
    }
}
