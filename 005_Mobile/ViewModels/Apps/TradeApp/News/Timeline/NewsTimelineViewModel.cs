/*
 * Builds one flat list of day headings and event rows for a scrolling timeline, and picks where
 * the list opens. Each event is converted to the user's zone, sorted by that time and grouped by
 * its calendar date. Every group gets a heading before its rows. While the list is built, the
 * index of the first row at or after now is kept as the scroll target. Setting the selected index
 * opens the details of the event row at that position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.EconomicCalendar;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    /// <summary>
    /// Events sorted by time under a heading for each day; picking an event opens its details.
    /// </summary>
    public sealed class NewsTimelineViewModel : ViewModelBase, INewsTimelineViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly AffectedSymbolsService _affectedSymbolsService;
        /// <summary>
        /// -1 means nothing is selected. It lies outside the list, so the setter opens nothing for
        /// it.
        /// </summary>
        private int _selectedEventIndex = -1;

        public NewsTimelineViewModel(IEnumerable<IEconomicEventInfo> events, Func<DateTime, DateTime> toUserTime, DateTime nowInUserZone, INavigationService navigationService,
            AffectedSymbolsService affectedSymbolsService)
        {
            _navigationService = navigationService;
            _affectedSymbolsService = affectedSymbolsService;
            // Holds both headings and event rows, so every index counts the headings as well.
            var items = new List<object>();
            int? firstComing = null;
            // Sorting comes before grouping, and GroupBy keeps the order in which each date first
            // appears, so the days come out in time order.
            foreach (var day in events
                .Select(e => new NewsInfoViewModel(e, toUserTime(e.Time)))
                .OrderBy(e => e.TimeInUserZone)
                .GroupBy(e => e.TimeInUserZone.Date))
            {
                items.Add(new HeaderNewsInfoViewModel(day.Key.ToString("D", CultureInfo.CurrentCulture)));
                foreach (NewsInfoViewModel item in day)
                {
                    // Only the first row at or after now is taken. items.Count before the Add is
                    // that row's index: a heading at 0 and a past row at 1 give 2 for the next
                    // row.
                    if (firstComing == null && item.TimeInUserZone >= nowInUserZone)
                    {
                        firstComing = items.Count;
                    }

                    items.Add(item);
                }
            }

            Items = items;
            // With no coming event the list scrolls to its last item, the latest past event. With
            // an empty list the index is null.
            IndexToScroll = new Controls.SizeControl.ValueViewModel<int?>(firstComing ?? (items.Count > 0 ? items.Count - 1 : (int?)null));
        }

        public string AnalyticScreenId => "NewsTimeline";

        public IReadOnlyList<object> Items { get; }

        public IValueViewModel<int?> IndexToScroll { get; }

        public bool ShowNoEvents => Items.Count == 0;

        public int SelectedEventIndex
        {
            get => _selectedEventIndex;
            set
            {
                _selectedEventIndex = value;
                // A heading or an out-of-range index is stored but opens nothing.
                if (value >= 0 && value < Items.Count && Items[value] is NewsInfoViewModel item)
                {
                    _navigationService.Navigate(() => new NewsDetailsViewModel(item, _affectedSymbolsService));
                }
            }
        }
    }
}
