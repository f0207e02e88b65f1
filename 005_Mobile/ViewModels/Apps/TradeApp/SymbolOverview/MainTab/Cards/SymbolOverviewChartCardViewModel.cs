/*
 * Wraps a chart that arrives after construction through SetChart. Until then both commands report
 * that they cannot run and the period context is null. Each new chart replaces and disposes the
 * previous one, refreshes the bindings and commands, and raises ChartViewModelCreated. Dispose
 * releases whichever chart is current.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The small chart of the symbol; a double tap opens it full screen, a tap on the period opens the favourite
    /// periods to switch to, once the chart exists. The card owns the chart and disposes it.
    /// </summary>
    public sealed class SymbolOverviewChartCardViewModel : ViewModelBase, ISymbolOverviewChartCardViewModel, IDisposable
    {
        private readonly MobileCommand _showFullScreenChartCommand;
        private readonly MobileCommand _switchTimeFrameShortTapCommand;
        private IChartViewModel _chartViewModel;

        public SymbolOverviewChartCardViewModel(Action<IChartViewModel> showFullScreen, Action switchTimeFrame)
        {
            // The lambda reads the field when it runs, so the full screen view gets the chart that
            // is current at the tap, not the one present at construction.
            _showFullScreenChartCommand = new MobileCommand(() => showFullScreen(_chartViewModel), () => _chartViewModel != null);
            _switchTimeFrameShortTapCommand = new MobileCommand(switchTimeFrame, () => _chartViewModel != null);
        }

        public event Action ChartViewModelCreated;

        public IChartViewModel ChartViewModel => _chartViewModel;

        public IChartContextViewModel ChartFramePeriodViewModel => _chartViewModel?.PanelsCollectionViewModel.MainPanelViewModel.ChartContextViewModel;

        public IMobileCommand ShowFullScreenChartCommand => _showFullScreenChartCommand;

        public IMobileCommand SwitchTimeFrameShortTapCommand => _switchTimeFrameShortTapCommand;

        public void SetChart(IChartViewModel chartViewModel)
        {
            var previous = _chartViewModel;
            // When SetProperty reports no change, as when the same chart is passed again, nothing
            // is disposed or raised. Otherwise the code would dispose that same instance, which is
            // still on show.
            if (!SetProperty(ref _chartViewModel, chartViewModel, nameof(ChartViewModel)))
            {
                return;
            }

            (previous as IDisposable)?.Dispose();
            RaisePropertyChanged(nameof(ChartFramePeriodViewModel));
            _showFullScreenChartCommand.RaiseCanExecuteChanged();
            _switchTimeFrameShortTapCommand.RaiseCanExecuteChanged();
            ChartViewModelCreated?.Invoke();
        }

        public void Dispose()
        {
            (_chartViewModel as IDisposable)?.Dispose();
        }
    }
}
