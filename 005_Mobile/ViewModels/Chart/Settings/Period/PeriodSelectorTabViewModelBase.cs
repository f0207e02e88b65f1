/*
 * A tab builds one item per value of its frame type and marks the item equal to the selection's
 * current period. It keeps that item's position as the index for the view to scroll to. Its items
 * subscribe to the favourites, so disposing the tab disposes them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The periods of one kind of frame; the list opens scrolled to the chart's current period.
    /// </summary>
    public abstract class PeriodSelectorTabViewModelBase : ViewModelBase, ITabViewModel, IDisposable
    {
        private readonly PeriodSelectorItemViewModel[] _items;

        protected PeriodSelectorTabViewModelBase(ChartFramePeriodType type,
                                                 IReadOnlyList<int> values,
                                                 IChartFramePeriodSelectionService selection,
                                                 IFavoriteChartFramePeriodPersistenceService favorites,
                                                 Action<ChartFramePeriod> apply)
        {
            Type = type;
            // Values keep their order, so item indexes match the values list.
            _items = values
                .Select(value => new ChartFramePeriod(type, value))
                .Select(period => new PeriodSelectorItemViewModel(period, period.Equals(selection.Current), favorites, apply))
                .ToArray();
            var selectedIndex = Array.FindIndex(_items, item => item.IsSelected);
            // Null when no item equals the current period, for example when that period belongs to
            // another frame type.
            IndexToScroll = selectedIndex >= 0 ? selectedIndex : null;
        }

        public ChartFramePeriodType Type { get; }

        /// <summary>The tab's title: the kind of frame ("Time", "Tick", "Renko", "Range", "Heikin Ashi").</summary>
        public string Title => Type switch
        {
            ChartFramePeriodType.TimeFrame => "Time",
            ChartFramePeriodType.TickFrame => "Tick",
            ChartFramePeriodType.RenkoFrame => "Renko",
            ChartFramePeriodType.RangeFrame => "Range",
            ChartFramePeriodType.HeikinAshiFrame => "Heikin Ashi",
            _ => Type.ToString()
        };

        public IReadOnlyList<IPeriodSelectorItemViewModel> Items => _items;

        public int? IndexToScroll { get; }

        public void Dispose()
        {
            // Detaches every item from the favourites' Changed event.
            foreach (var item in _items)
            {
                item.Dispose();
            }
        }
    }
}
