/*
 * Builds the sheet's list from the names in the shared indicators service and rebuilds it on every
 * Changed. Tapping a name adds another indicator of that name, reports it and closes the sheet.
 * Search and edit close the sheet first, then navigate to the add screen or to the indicator list.
 * Dispose detaches from the service.
 */
using System;
using System.Collections;
using System.Linq;
using Common.Indicators.Internals;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// The chart's indicator sheet: the indicators used on the chart, latest first, each added again with a tap; search opens
    /// the indicators to add, edit the chart's indicator list.
    /// </summary>
    public sealed class ChartIndicatorSheetViewModel : ViewModelBase, IChartIndicatorSheetViewModel, IDisposable
    {
        private readonly IChartIndicatorsService _indicators;
        private readonly Action _close;
        private readonly Action<string> _added;
        private IEnumerable _recentlyUsedIndicators;

        public ChartIndicatorSheetViewModel(IChartColorsViewModel colorsViewModel, IChartIndicatorsService indicators,
                                            INavigationService navigationService, Action close, Action<string> added)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _indicators = indicators;
            _close = close;
            _added = added;
            Search = new MobileCommand(() =>
            {
                _close();
                // The add screen gets the same added callback, so additions from either place are
                // reported alike.
                navigationService.Navigate(() => new AddIndicator.AddIndicatorViewModel(indicators, navigationService, added));
            });
            Edit = new MobileCommand(() =>
            {
                _close();
                navigationService.Navigate<IndicatorCollectionViewModel>();
            });
            _recentlyUsedIndicators = CreateItems();
            _indicators.Changed += OnIndicatorsChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IEnumerable RecentlyUsedIndicators
        {
            get => _recentlyUsedIndicators;
            private set
            {
                if (SetProperty(ref _recentlyUsedIndicators, value))
                {
                    RaisePropertyChanged(nameof(IsRecentlyUsedIndicatorsVisible));
                }
            }
        }

        /// <summary>
        /// The list is a non-generic IEnumerable, so Cast&lt;object&gt; is needed before Any.
        /// </summary>
        public bool IsRecentlyUsedIndicatorsVisible => _recentlyUsedIndicators.Cast<object>().Any();

        public IMobileCommand Search { get; }

        public IMobileCommand Edit { get; }

        public void Dispose()
        {
            _indicators.Changed -= OnIndicatorsChanged;
        }

        private IEnumerable CreateItems()
        {
            // Reversing before Distinct keeps each name at its latest place: Simple, Exponential,
            // Weighted, Exponential gives Exponential, Weighted, Simple.
            return _indicators.Items
                .Select(indicator => indicator.Name)
                .Reverse()
                .Distinct()
                .Select(name => new ChartIndicatorSheetItemViewModel(name, Add))
                .ToList();
        }

        /// <summary>
        /// The name must start with a MovingAverageType member, as names from
        /// AddIndicatorItemViewModel do; otherwise Enum.Parse throws and the callback and close are
        /// skipped.
        /// </summary>
        private void Add(string name)
        {
            // Added again with the kind its name tells ("Exponential Moving Average"), as the indicators to add name them.
            _indicators.Add(name).MovingAverage.Value = Enum.Parse<MovingAverageType>(name.Split(' ')[0]);
            _added(name);
            _close();
        }

        private void OnIndicatorsChanged()
        {
            // Adding from this sheet also raises Changed, so the tapped name moves to the front of
            // the rebuilt list.
            RecentlyUsedIndicators = CreateItems();
        }
    }
}
