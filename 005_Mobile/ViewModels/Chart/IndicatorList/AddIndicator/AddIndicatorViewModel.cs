/*
 * Builds one row per MovingAverageType once, and filters them by SearchText on every read of
 * Indicators. A tap runs Add, which puts an indicator into the shared indicators service, sets its
 * type, reports the name through the callback and navigates back, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Indicators.Internals;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// The indicators the chart draws (its moving averages), filtered by the typed name; a tap adds one to the chart
    /// and goes back (and tells the chart it was added).
    /// </summary>
    public sealed class AddIndicatorViewModel : ViewModelBase, INavigatableViewModel
    {
        private readonly IChartIndicatorsService _indicators;
        private readonly INavigationService _navigationService;
        private readonly IReadOnlyList<AddIndicatorItemViewModel> _all;
        private readonly Action<string> _added;
        private string _searchText;

        public AddIndicatorViewModel(IChartIndicatorsService indicators, INavigationService navigationService, Action<string> added)
        {
            _added = added;
            _indicators = indicators;
            _navigationService = navigationService;
            // Each row gets Add as its callback, so the tapped row arrives as the argument.
            _all = Enum.GetValues<MovingAverageType>().Select(type => new AddIndicatorItemViewModel(type, Add)).ToList();
        }

        public string AnalyticScreenId => "Add indicator";

        public string SearchText
        {
            get => _searchText;
            set
            {
                // Indicators is re-raised only when the text actually changes.
                if (SetProperty(ref _searchText, value))
                {
                    RaisePropertyChanged(nameof(Indicators));
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the trimmed text: "  exp " matches "Exponential
        /// Moving Average". Null or blank text shows every row.
        /// </summary>
        public IReadOnlyList<AddIndicatorItemViewModel> Indicators => string.IsNullOrWhiteSpace(_searchText)
            ? _all
            : _all.Where(item => item.Name.IndexOf(_searchText.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).ToList();

        private void Add(AddIndicatorItemViewModel item)
        {
            // The service raises Changed inside Add, before this line sets the type, so listeners
            // see the new indicator first.
            _indicators.Add(item.Name).MovingAverage.Value = item.Type;
            _added(item.Name);
            _navigationService.GoBack();
        }
    }
}
