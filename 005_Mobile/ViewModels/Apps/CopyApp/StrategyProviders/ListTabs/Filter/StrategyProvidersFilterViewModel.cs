using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.RangeSlider;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
    /// <summary>
    /// The filter of the list of strategies, one for the app; the list follows its changes.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(StrategyProvidersFilterViewModel))]
    public sealed class StrategyProvidersFilterViewModel : ViewModelBase, IStrategyProvidersFilterViewModel
    {
        private StrategyProviderAccountType _accountType;
        private StrategyAge _strategyAge;
        private StrategyRoi _strategyRoi;
        private StrategyRoiPeriod _strategyRoiPeriod;
        private StrategyFollowersAmount _followersAmount;
        private StrategyFundsInManagement _fundsInManagement;

        public StrategyProvidersFilterViewModel()
        {
            ResetFiltersCommand = new MobileCommand(Reset);
        }

        public event Action Changed;

        public string AnalyticScreenId => "CopyStrategyProvidersFilter";

        public IReadOnlyList<StrategyProviderAccountType> AccountTypes { get; } = Values<StrategyProviderAccountType>();

        public StrategyProviderAccountType SelectedAccountType
        {
            get => _accountType;
            set => Set(ref _accountType, value);
        }

        public IReadOnlyList<StrategyAge> StrategyAges { get; } = Values<StrategyAge>();

        public StrategyAge SelectedStrategyAge
        {
            get => _strategyAge;
            set => Set(ref _strategyAge, value);
        }

        public IReadOnlyList<StrategyRoi> StrategyRois { get; } = Values<StrategyRoi>();

        public StrategyRoi SelectedStrategyRoi
        {
            get => _strategyRoi;
            set => Set(ref _strategyRoi, value);
        }

        public IReadOnlyList<StrategyRoiPeriod> StrategyRoiPeriods { get; } = Values<StrategyRoiPeriod>();

        public StrategyRoiPeriod SelectedStrategyRoiPeriod
        {
            get => _strategyRoiPeriod;
            set => Set(ref _strategyRoiPeriod, value);
        }

        public IReadOnlyList<StrategyFollowersAmount> StrategyFollowersAmounts { get; } = Values<StrategyFollowersAmount>();

        public StrategyFollowersAmount SelectedStrategyFollowersAmount
        {
            get => _followersAmount;
            set => Set(ref _followersAmount, value);
        }

        public IReadOnlyList<StrategyFundsInManagement> StrategyFundsInManagements { get; } = Values<StrategyFundsInManagement>();

        public StrategyFundsInManagement SelectedStrategyFundsInManagement
        {
            get => _fundsInManagement;
            set => Set(ref _fundsInManagement, value);
        }

        public IRangeViewModel CommissionRateRangeViewModel { get; } = new FeeRangeViewModel(0, 100);

        public IRangeViewModel ManagementFeeRangeViewModel { get; } = new FeeRangeViewModel(0, 100);

        public IRangeViewModel PerformanceFeeRangeViewModel { get; } = new FeeRangeViewModel(0, 100);

        public IMobileCommand ResetFiltersCommand { get; }

        /// <summary>Whether the strategy passes the criteria the domain can tell about it.</summary>
        public bool Matches(IStrategyProvider strategyProvider)
        {
            return _accountType == StrategyProviderAccountType.All
                || (_accountType == StrategyProviderAccountType.Live) == strategyProvider.IsLive;
        }

        private void Reset()
        {
            SelectedAccountType = default;
            SelectedStrategyAge = default;
            SelectedStrategyRoi = default;
            SelectedStrategyRoiPeriod = default;
            SelectedStrategyFollowersAmount = default;
            SelectedStrategyFundsInManagement = default;
            foreach (FeeRangeViewModel range in new[] { CommissionRateRangeViewModel, ManagementFeeRangeViewModel, PerformanceFeeRangeViewModel })
            {
                range.Reset();
            }
        }

        private void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            if (SetProperty(ref field, value, name))
            {
                Changed?.Invoke();
            }
        }

        private static IReadOnlyList<T> Values<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }
    }
}
