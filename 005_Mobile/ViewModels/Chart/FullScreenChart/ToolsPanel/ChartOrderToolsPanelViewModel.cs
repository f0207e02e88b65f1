/*
 * Holds the order selected on the chart and two commands that act on it through TradeServices.
 * Both commands read the order field when tapped, not when built, so they always act on the
 * current selection. Setting Order re-raises both commands' can-execute state, which stays false
 * while no order is selected.
 */
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The tools of the pending order selected on the chart: edit opens the order's modify screen, cancel cancels it after
    /// asking.
    /// </summary>
    public sealed class ChartOrderToolsPanelViewModel : ViewModelBase, IChartOrderToolsPanelViewModel
    {
        private readonly MobileCommand _editCommand;
        private readonly MobileCommand _cancelCommand;
        private TradeOrder _order;

        public ChartOrderToolsPanelViewModel(IChartColorsViewModel colorsViewModel, TradeServices tradeServices)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            // The lambdas close over the field rather than a value, so one pair of commands serves
            // every order the panel is shown for.
            _editCommand = new MobileCommand(() => tradeServices.ModifyOrder(_order), () => _order != null);
            // The cancel task is discarded, so the command returns before the service finishes.
            _cancelCommand = new MobileCommand(() => _ = tradeServices.CancelOrderAsync(_order, false), () => _order != null);
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public TradeOrder Order
        {
            get => _order;
            set
            {
                _order = value;
                _editCommand.RaiseCanExecuteChanged();
                _cancelCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand EditCommand => _editCommand;

        public IMobileCommand CancelCommand => _cancelCommand;
    }
}
