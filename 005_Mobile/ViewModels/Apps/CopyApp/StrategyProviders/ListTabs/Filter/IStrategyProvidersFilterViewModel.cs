/*
 * Bindable contract of the strategy list filter. Each option pairs the full list of choices with
 * the selected one, the three fees are ranges, and a command resets everything.
 */
using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.RangeSlider;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
    /// <summary>
    /// The filter of the list of strategies.
    /// </summary>
    public interface IStrategyProvidersFilterViewModel : INavigatableViewModel
    {
        IReadOnlyList<StrategyProviderAccountType> AccountTypes { get; }

        StrategyProviderAccountType SelectedAccountType { get; set; }

        IReadOnlyList<StrategyAge> StrategyAges { get; }

        StrategyAge SelectedStrategyAge { get; set; }

        IReadOnlyList<StrategyRoi> StrategyRois { get; }

        StrategyRoi SelectedStrategyRoi { get; set; }

        IReadOnlyList<StrategyRoiPeriod> StrategyRoiPeriods { get; }

        StrategyRoiPeriod SelectedStrategyRoiPeriod { get; set; }

        IReadOnlyList<StrategyFollowersAmount> StrategyFollowersAmounts { get; }

        StrategyFollowersAmount SelectedStrategyFollowersAmount { get; set; }

        IReadOnlyList<StrategyFundsInManagement> StrategyFundsInManagements { get; }

        StrategyFundsInManagement SelectedStrategyFundsInManagement { get; set; }

        /// <summary>
        /// Going by the implementation, the commission rate range is in USD per million of volume;
        /// the two fee ranges below are in percent.
        /// </summary>
        IRangeViewModel CommissionRateRangeViewModel { get; }

        IRangeViewModel ManagementFeeRangeViewModel { get; }

        IRangeViewModel PerformanceFeeRangeViewModel { get; }

        IMobileCommand ResetFiltersCommand { get; }
    }
}
