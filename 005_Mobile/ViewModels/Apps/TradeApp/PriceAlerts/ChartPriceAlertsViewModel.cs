/*
 * Wraps one alert list for a chart screen. Setting the symbol filters the wrapped list to that
 * symbol's alerts, and the list is exposed through its interface for binding. The wrapper owns the
 * list it receives and disposes it along with itself.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    [Export(InstanceKind.MultiInstance, typeof(IChartPriceAlertsViewModel), typeof(ChartPriceAlertsViewModel))]
    public class ChartPriceAlertsViewModel : ViewModelBase, IChartPriceAlertsViewModel, IDisposable
    {
        private readonly PriceAlertsListViewModel _listViewModel;

        public ChartPriceAlertsViewModel(PriceAlertsListViewModel listViewModel)
        {
            _listViewModel = listViewModel;
        }

        public string AnalyticScreenId => "ChartPriceAlerts";

        /// <summary>The chart's symbol, whose alerts are listed.</summary>
        public string SymbolName
        {
            get => _listViewModel.SymbolName;
            set => _listViewModel.SymbolName = value;
        }

        public IPriceAlertsListViewModel ListViewModel => _listViewModel;

        public void Dispose()
        {
            _listViewModel.Dispose();
        }
    }
}
