/*
 * Each sort command passes one fixed StrategyProvidersSortOrder to SortBy, which stores it on the
 * injected StrategyProvidersSorting and closes; cancel only closes. The Export attribute registers
 * a new instance per request under both the concrete type and ISortStrategyProvidersViewModel.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Sort;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Apps.Copy
{
    /// <summary>
    /// Sets the order of the list of strategies and closes; cancelling keeps the order.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SortStrategyProvidersDialogFragmentViewModel), typeof(ISortStrategyProvidersViewModel))]
    public class SortStrategyProvidersDialogFragmentViewModel : ViewModelBase, ISortStrategyProvidersViewModel
    {
        /// <summary>
        /// The chosen order leaves this view model only through this object's Order property.
        /// </summary>
        private readonly StrategyProvidersSorting _sorting;
        private readonly INavigationService _navigationService;

        public SortStrategyProvidersDialogFragmentViewModel(StrategyProvidersSorting sorting, INavigationService navigationService)
        {
            _sorting = sorting;
            _navigationService = navigationService;
            SortByRankCommand = new MobileCommand(() => SortBy(StrategyProvidersSortOrder.Rank));
            SortByRoiCommand = new MobileCommand(() => SortBy(StrategyProvidersSortOrder.Roi));
            SortByCopiersCommand = new MobileCommand(() => SortBy(StrategyProvidersSortOrder.Copiers));
            SortByCopyingCapitalCommand = new MobileCommand(() => SortBy(StrategyProvidersSortOrder.CopyingCapital));
            // Closing without touching the sorting object is what keeps the current order.
            CancelCommand = new MobileCommand(() => _navigationService.Close(this));
        }

        public string AnalyticScreenId => "CopySortStrategyProviders";

        public IMobileCommand SortByRankCommand { get; }

        public IMobileCommand SortByRoiCommand { get; }

        public IMobileCommand SortByCopiersCommand { get; }

        public IMobileCommand SortByCopyingCapitalCommand { get; }

        public IMobileCommand CancelCommand { get; }

        private void SortBy(StrategyProvidersSortOrder order)
        {
            // The order is written before closing, and picking the order already set still writes
            // it and closes.
            _sorting.Order = order;
            _navigationService.Close(this);
        }
    }
}
