/*
 * Keeps the chart's price lines in step with the trading service, the price alerts, the chart
 * options and the quotes. A change of trades, alerts or options rebuilds the whole list through
 * Fill, which creates new item view models. A quote change only refreshes the existing position
 * and order items. Trading, alert and quote events are queued to the UI thread before Items is
 * touched, while an options change rebuilds on the thread that raised it. Dispose must be called
 * to detach the handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// What a chart draws at its prices: the positions, the pending orders and the price alerts of the chart's symbol
    /// while the chart options show them, the positions' profit and the orders' validity following the symbol's prices.
    /// The item tapped last is drawn on top with its details (an order selected, with its grip). The limit warning shows when there are more items
    /// than the chart draws. The trading, the alerts and the quotes change on other threads; the items change on the UI thread.
    /// </summary>
    public sealed class ChartPriceScrollablesViewModel : ViewModelBase, IChartPriceScrollablesViewModel, IChartPriceScrollablesMainThreadViewModel, IDisposable
    {
        /// <summary>
        /// The cap applies to each kind separately, so Items can hold up to 300 entries, while the
        /// warning shows once the total reaches 100.
        /// </summary>
        private const int MaxItems = 100;
        private readonly ICIdPriceAlertsRepository _alerts;
        private readonly IChartOptionsViewModel _options;
        private readonly IPanelContext _panelContext;
        private readonly ITradingService _tradingService;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly IChartColorsViewModel _colorsViewModel;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The item drawn on top. After a rebuild it points to the matching new instance, or is
        /// null when nothing matches.
        /// </summary>
        private IChartPriceScrollableViewModel _topItem;

        public ChartPriceScrollablesViewModel(ICIdPriceAlertsRepository alerts, IChartOptionsViewModel options, IPanelContext panelContext,
                                              ITradingService tradingService, ISymbolQuoteSource quoteSource, IChartColorsViewModel colorsViewModel,
                                              IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _tradingService = tradingService;
            _quoteSource = quoteSource;
            _colorsViewModel = colorsViewModel;
            _alerts = alerts;
            _options = options;
            _panelContext = panelContext;
            // The warning command brings the last item to the top and can run only while the limit
            // warning is visible.
            ShowLimitWarningDialogCommand = new MobileCommand(() => TopItem = Items.LastOrDefault(), () => IsWarningImageVisible);
            _alerts.Notifications.Changed += FillOnUIThread;
            _alerts.NotificationUpdated += OnAlertUpdated;
            _options.PropertyChanged += OnOptionsChanged;
            _tradingService.Changed += FillOnUIThread;
            _quoteSource.QuotesChanged += OnQuotesChangedOnUIThread;
            Fill();
        }

        public IChartPriceScrollablesMainThreadViewModel MainThreadViewModel => this;

        public ObservableCollection<IChartPriceScrollableViewModel> Items { get; } = new ObservableCollection<IChartPriceScrollableViewModel>();

        public IChartPriceScrollableViewModel TopItem
        {
            get => _topItem;
            set
            {
                // Unselects the old item before the swap and selects the new one after it, so only
                // one item is marked at a time. Only alerts and orders react; positions ignore
                // selection.
                Select(_topItem, false);
                SetProperty(ref _topItem, value);
                Select(_topItem, true);
            }
        }

        /// <summary>
        /// Counts all kinds together, so 60 positions and 40 orders also show the warning.
        /// </summary>
        public bool IsWarningImageVisible => Items.Count >= MaxItems;

        public IMobileCommand ShowLimitWarningDialogCommand { get; }

        public void Dispose()
        {
            // Detaches every handler attached in the constructor; without this the sources keep
            // the view model alive and keep rebuilding it.
            _alerts.Notifications.Changed -= FillOnUIThread;
            _alerts.NotificationUpdated -= OnAlertUpdated;
            _options.PropertyChanged -= OnOptionsChanged;
            _tradingService.Changed -= FillOnUIThread;
            _quoteSource.QuotesChanged -= OnQuotesChangedOnUIThread;
        }

        private void FillOnUIThread()
        {
            // Items is bound to the views, so the rebuild is queued on the UI thread instead of
            // running on the event's thread.
            _uiThreadDispatcher.ExecuteAsync(Fill, DispatcherPriority.Auto);
        }

        private void OnQuotesChangedOnUIThread(string symbolName)
        {
            // The symbol is captured here and checked again on the UI thread, because the chart
            // may have changed symbol by then.
            _uiThreadDispatcher.ExecuteAsync(() => OnQuotesChanged(symbolName), DispatcherPriority.Auto);
        }

        private void Fill()
        {
            // Rebuilds from scratch, so every item's state is lost except the top item, which is
            // restored below.
            Items.Clear();
            string symbolName = _panelContext.ChartContext.SymbolName;
            // With no symbol on the chart, or with the option off, no positions are added; orders
            // and alerts follow the same rule.
            if (symbolName != null && _options.Options.HasFlag(ChartOption.Positions))
            {
                foreach (var position in _tradingService.Positions.Where(p => p.Symbol?.Name == symbolName).Take(MaxItems).ToArray())
                {
                    Items.Add(new ChartPositionViewModel(position, position.Symbol.GetDigitsInfo().PipSize, _tradingService, _panelContext, _colorsViewModel));
                }

            }

            if (symbolName != null && _options.Options.HasFlag(ChartOption.Orders))
            {
                foreach (var order in _tradingService.Orders.Where(o => o.Symbol?.Name == symbolName).Take(MaxItems).ToArray())
                {
                    Items.Add(new ChartPendingOrderViewModel(order, order.Symbol.GetDigitsInfo().PipSize, _tradingService, _panelContext, _colorsViewModel));
                }
            }

            // Gives the new positions and orders their profit and validity at once instead of
            // waiting for the next quote. It can run before alerts are added because it only
            // touches positions and orders.
            OnQuotesChanged(symbolName);

            if (symbolName != null && _options.Options.HasFlag(ChartOption.PriceAlerts))
            {
                foreach (var alert in _alerts.Notifications.Where(a => a.SymbolName == symbolName).Take(MaxItems).ToArray())
                {
                    Items.Add(new ChartPriceAlertViewModel(alert, _panelContext));
                }
            }

            // The items are made anew, so the one on top is found again by what it shows.
            TopItem = Items.FirstOrDefault(item => IsSame(item, _topItem));

            RaisePropertyChanged(nameof(IsWarningImageVisible));
        }

        private void OnQuotesChanged(string symbolName)
        {
            // Ignores quotes for other symbols and quotes queued before a symbol change, and
            // leaves the lines as they are when no bid and ask are available.
            if (symbolName == null || symbolName != _panelContext.ChartContext.SymbolName || !_quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                return;
            }

            foreach (var position in Items.OfType<ChartPositionViewModel>())
            {
                // Each position converts price moves into pips with its own symbol's pip size.
                position.Update(bid.Price, ask.Price, position.Position.Symbol.GetDigitsInfo().PipSize);
            }

            foreach (var order in Items.OfType<ChartPendingOrderViewModel>())
            {
                order.Update(bid.Price, ask.Price);
            }
        }

        private static void Select(IChartPriceScrollableViewModel item, bool isSelected)
        {
            switch (item)
            {
                case ChartPriceAlertViewModel alert:
                    alert.IsExpanded = isSelected;
                    break;
                case ChartPendingOrderViewModel order:
                    order.IsSelected = isSelected;
                    break;
            }
        }

        private static bool IsSame(IChartPriceScrollableViewModel item, IChartPriceScrollableViewModel other)
        {
            // Two items match only when they are the same kind with the same Id, so a null old top
            // item matches nothing.
            return (item, other) switch
            {
                (ChartPositionViewModel position, ChartPositionViewModel otherPosition) => position.Position.Id == otherPosition.Position.Id,
                (ChartPendingOrderViewModel order, ChartPendingOrderViewModel otherOrder) => order.Order.Id == otherOrder.Order.Id,
                (ChartPriceAlertViewModel alert, ChartPriceAlertViewModel otherAlert) => alert.Alert.Id == otherAlert.Alert.Id,
                _ => false
            };
        }

        private void OnAlertUpdated(IPriceAlert alert)
        {
            // Any change to an alert rebuilds the whole list.
            FillOnUIThread();
        }

        private void OnOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            Fill();
        }
    }
}
