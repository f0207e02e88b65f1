/*
 * Keeps the period sheet's list in step with the selected period and the favourite set. The list
 * is rebuilt whole whenever a period is selected or the favourites change. Every favourite item
 * carries the Select callback, which applies the period and then closes the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Period;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart's favourite periods (the chart's own marked), then the way to all periods; picking one selects it for the
    /// chart and closes the sheet.
    /// </summary>
    public sealed class ChartFramePeriodSheetViewModel : ViewModelBase, IChartFramePeriodSheetViewModel, IDisposable
    {
        private readonly IChartFramePeriodSelectionService _selection;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;
        private readonly Action _close;
        private readonly ChartFramePeriodFooterViewModel _footer;
        /// <summary>
        /// A materialized snapshot that is replaced, never changed in place; SetProperty raises the
        /// change the view rebinds to.
        /// </summary>
        private IEnumerable<object> _items;

        public ChartFramePeriodSheetViewModel(IChartColorsViewModel colorsViewModel, IChartFramePeriodSelectionService selection,
                                              IFavoriteChartFramePeriodPersistenceService favorites, IMobileCommand showAllPeriodsCommand,
                                              Action close)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _selection = selection;
            _favorites = favorites;
            _close = close;
            _footer = new ChartFramePeriodFooterViewModel(colorsViewModel, showAllPeriodsCommand);
            _items = CreateItems();
            _selection.Selected += OnSelected;
            // Both subscriptions last until Dispose; until then the services keep this sheet alive
            // and rebuilding its list.
            _favorites.Items.Changed += Update;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IEnumerable<object> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        public void Dispose()
        {
            _selection.Selected -= OnSelected;
            _favorites.Items.Changed -= Update;
        }

        private IEnumerable<object> CreateItems()
        {
            // Read once per rebuild, so only the period selected at that moment is marked.
            var current = _selection.Current;
            // Favourites sort by Type, then by Value, and the footer always comes last. For
            // example, three favourites of one type with values 15, 5 and 30 give 5, 15, 30, then
            // the footer; an empty favourite set yields just the footer.
            return _favorites.Items
                .OrderBy(period => period.Type)
                .ThenBy(period => period.Value)
                .Select(period => (object)new FavoriteChartFramePeriodViewModel(MainThreadChartColorsViewModel, period,
                    period.Equals(current), Select))
                .Append(_footer)
                .ToList();
        }

        private void Select(ChartFramePeriod period)
        {
            // The period is applied through the service before the sheet closes.
            _selection.Select(period);
            _close();
        }

        /// <summary>
        /// The period passed in is ignored, because CreateItems reads the current period from the
        /// service.
        /// </summary>
        private void OnSelected(ChartFramePeriod period)
        {
            Update();
        }

        private void Update()
        {
            Items = CreateItems();
        }
    }
}
