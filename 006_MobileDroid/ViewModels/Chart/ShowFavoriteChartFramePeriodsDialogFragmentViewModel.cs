/*
 * Builds the dialog's rows from the persisted favourite periods and marks the one equal to the
 * selection service's current period. It rebuilds every row whenever the favourites collection
 * raises Changed. Each row's click goes through Select, which sets the period and then closes the
 * dialog. The selector command closes this dialog first and then opens the tabbed selector. The
 * Changed subscription is made in the constructor and removed only in Dispose, so the view model
 * must be disposed to stop rebuilding.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// Lists the favourite chart periods (the chart's current one marked); picking one selects it for the chart,
    /// "all periods" opens the period selector. The list follows the favourites while the dialog is open.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ShowFavoriteChartFramePeriodsDialogFragmentViewModel), typeof(IFavoriteChartFramePeriodsViewModel))]
    public sealed class ShowFavoriteChartFramePeriodsDialogFragmentViewModel : ViewModelBase, IShowFavoriteChartFramePeriodsDialogFragmentViewModel,
                                                                              IFavoriteChartFramePeriodsViewModel, IDisposable
    {
        private readonly IChartFramePeriodSelectionService _selection;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;
        private readonly INavigationService _navigationService;
        private readonly UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> _items;

        public ShowFavoriteChartFramePeriodsDialogFragmentViewModel(IChartFramePeriodSelectionService selection,
                                                                    IFavoriteChartFramePeriodPersistenceService favorites,
                                                                    INavigationService navigationService)
        {
            _selection = selection;
            _favorites = favorites;
            _navigationService = navigationService;
            NavigateToTabbedPeriodSelector = new MobileCommand(() =>
            {
                _navigationService.Close(this);
                _navigationService.Navigate<PeriodSelectorTabbedViewModel>();
            });
            CloseCommand = new MobileCommand(() => _navigationService.Close(this));
            // The view model is made on the main thread, so its first rows are made with the list, not added to it.
            _items = new UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>(CreateItems());
            // Subscribed only after _items exists, because Fill clears and refills it.
            _favorites.Items.Changed += Fill;
        }

        public string AnalyticScreenId => "Favorite chart periods";

        public IUIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items => _items;

        public IMobileCommand NavigateToTabbedPeriodSelector { get; }

        public IMobileCommand CloseCommand { get; }

        public void Dispose()
        {
            _favorites.Items.Changed -= Fill;
        }

        /// <summary>
        /// Clears and re-adds every row instead of diffing, so each favourites change rebuilds all
        /// rows and recomputes their selected marks against the selection at that moment.
        /// </summary>
        private void Fill()
        {
            _items.Clear();
            foreach (var item in CreateItems())
            {
                _items.Add(item);
            }
        }

        private IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel[] CreateItems()
        {
            // The favourites are read into an array before each is mapped to a row. For example,
            // favourites 1m, 5m and 1h with 5m current give three rows, and only the second is
            // selected.
            return _favorites.Items.ToArray()
                .Select(period => new ShowFavoriteChartFramePeriodsDialogFragmentItemViewModel(period, period.Equals(_selection.Current), Select))
                .ToArray<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>();
        }

        /// <summary>
        /// Every row is given this method, so a pick always sets the chart's period and then ends
        /// the dialog.
        /// </summary>
        private void Select(ChartFramePeriod period)
        {
            _selection.Select(period);
            _navigationService.Close(this);
        }
    }
}
