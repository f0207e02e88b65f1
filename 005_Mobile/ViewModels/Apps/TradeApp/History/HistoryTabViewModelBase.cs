/*
 * Base for history tabs. Subclasses hand in deal rows and a total through SetDeals, which keeps
 * the full list, filters it to the history filter's dates, sums the shown result and sorts the
 * rows into Items. The tab listens to the shared history filter: any property change there copies
 * the filter's sort into the header and reapplies the filter to the kept rows. Header taps re-sort
 * only the filtered rows. Dispose unhooks the filter's event, which otherwise keeps the tab
 * reachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade.History;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// Closed deals sorted by the header's column (or the history filter's), with the realized result of the deals shown
    /// (and, on the account's tab, the total); the toolbar's filter opens the history filter.
    /// </summary>
    public abstract class HistoryTabViewModelBase : ViewModelBase, IHistoryTabViewModel, ITitleProvider, ITabToolbarItemsProvider, IDisposable
    {
        private readonly HistoryTabHeaderViewModel _header;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal> _realizedPL =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal>(0m);
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal> _realizedTotalPL =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal>(0m);
        /// <summary>
        /// The filtered rows in arrival order; Items holds them sorted.
        /// </summary>
        private IReadOnlyList<IDealViewModel> _deals = new IDealViewModel[0];
        private IReadOnlyList<IDealViewModel> _items = new IDealViewModel[0];

        private readonly TradeServices _services;
        /// <summary>
        /// Every row last given to SetDeals, kept so a filter change can refilter without asking
        /// the subclass again.
        /// </summary>
        private IReadOnlyList<IDealViewModel> _allDeals = new IDealViewModel[0];

        protected HistoryTabViewModelBase(TabsViewType tabsViewType, TradeServices services)
        {
            TabsViewType = tabsViewType;
            _services = services;
            LoadingStatusViewModel = new LoadingStatusViewModel(services);
            // Header taps call Sort directly, which re-sorts the current filtered rows without
            // refiltering them.
            _header = new HistoryTabHeaderViewModel(Sort);
            _services.HistoryFilter.PropertyChanged += OnFilterChanged;
            ToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel(null, TabToolbarItemKind.Filter, new MobileCommand(() => services.NavigationService.Navigate(services.HistoryFilter)))
            };
        }

        public string Title => "History";

        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        public IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel => _header;

        public IReadOnlyList<IDealViewModel> Items => _items;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public TabsViewType TabsViewType { get; }

        public IValueViewModel<decimal> RealizedPL => _realizedPL;

        public IValueViewModel<decimal> RealizedTotalPL => _realizedTotalPL;

        public string FilterDescriptionString
        {
            get
            {
                // Counts only the filtered rows. The dates use the current culture's short date
                // pattern.
                string deals = _deals.Count == 1 ? "1 deal" : $"{_deals.Count} deals";
                return _services.HistoryFilter.FromDate.HasValue && _services.HistoryFilter.ToDate.HasValue
                    ? $"{deals}, {_services.HistoryFilter.FromDate.Value:d} - {_services.HistoryFilter.ToDate.Value:d}"
                    : deals;
            }
        }

        public virtual void Dispose()
        {
            _services.HistoryFilter.PropertyChanged -= OnFilterChanged;
            LoadingStatusViewModel.Dispose();
        }

        /// <summary>
        /// Shows the deals the history filter's period holds (by closing day).
        /// </summary>
        protected void SetDeals(IEnumerable<IDealViewModel> deals, decimal accountTotal)
        {
            // Copied first because the caller may pass a lazy query.
            _allDeals = deals.ToArray();
            DateTime? from = _services.HistoryFilter.FromDate;
            DateTime? to = _services.HistoryFilter.ToDate;
            // Rows with no closing time are always kept. Other rows pass when their closing day
            // lies within the range, both ends included: with 3 to 10 June, a deal closed on 10
            // June at 23:30 is shown. A missing end leaves that side open.
            _deals = _allDeals
                .Where(d => !d.ClosingTime.Value.HasValue
                    || ((!from.HasValue || d.ClosingTime.Value.Value.Date >= from.Value) && (!to.HasValue || d.ClosingTime.Value.Value.Date <= to.Value)))
                .ToArray();
            // Sums only the shown rows; the total comes in separately.
            _realizedPL.Value = _deals.Sum(d => d.NetPL);
            _realizedTotalPL.Value = accountTotal;
            RaisePropertyChanged(nameof(FilterDescriptionString));
            Sort();
        }

        private void OnFilterChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any filter property change lands here, so the filter's sort replaces a sort chosen
            // by tapping the header.
            _header.SetSort(_services.HistoryFilter.SortBy, _services.HistoryFilter.SortingType);
            // Passes the current total back, since only the subclass can compute it.
            SetDeals(_allDeals, _realizedTotalPL.Value);
        }

        private void Sort()
        {
            // The keys are boxed, so the default object comparer orders them: names as strings,
            // sides as enum values, and times as nullable dates, with null before any date in
            // ascending order.
            Func<IDealViewModel, object> key;
            switch (_header.SortBy)
            {
                case HistoryFilterSortByOptions.Symbol: key = d => d.SymbolName; break;
                case HistoryFilterSortByOptions.Side: key = d => d.Side; break;
                case HistoryFilterSortByOptions.Size: key = d => d.Size; break;
                case HistoryFilterSortByOptions.NetPnL: key = d => d.NetPL; break;
                case HistoryFilterSortByOptions.OpeningTime: key = d => d.OpeningTime.Value; break;
                default: key = d => d.ClosingTime.Value; break;
            }

            _items = (_header.SortingType == HistoryFilterSortingType.Ascending ? _deals.OrderBy(key) : _deals.OrderByDescending(key)).ToArray();
            RaisePropertyChanged(nameof(Items));
        }
    }
}
