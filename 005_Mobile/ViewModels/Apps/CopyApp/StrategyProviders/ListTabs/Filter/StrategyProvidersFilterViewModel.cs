/*
 * Holds the single app-wide filter state and decides for each strategy whether it passes. Every
 * selection setter, every range property change and a reset go through Apply, which raises Changed
 * for the lists and tracks an analytics event. ROI loads from the repository also raise Changed,
 * without analytics, when the chosen period's return can change a result. Matches reads the
 * current state, so callers run it over their strategies again after Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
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
        private readonly IStrategyRoiRepository _roiRepository;
        private readonly IAnalyticService _analyticService;
        private StrategyProviderAccountType _accountType;
        private StrategyAge _strategyAge;
        private StrategyRoi _strategyRoi;
        private StrategyRoiPeriod _strategyRoiPeriod;
        private StrategyFollowersAmount _followersAmount;
        private StrategyFundsInManagement _fundsInManagement;

        public StrategyProvidersFilterViewModel(IStrategyRoiRepository roiRepository, IAnalyticService analyticService)
        {
            _roiRepository = roiRepository;
            _analyticService = analyticService;
            // Returns for periods other than all-time arrive later, strategy by strategy;
            // listening lets a strategy start passing once its return is loaded.
            _roiRepository.Loaded += OnRoisLoaded;
            ResetFiltersCommand = new MobileCommand(Reset);
            // The ranges come from property initializers, so they exist here. Any property change
            // on a range, including the two raised by its Reset, counts as applying the filter.
            foreach (IRangeViewModel range in new[] { CommissionRateRangeViewModel, ManagementFeeRangeViewModel, PerformanceFeeRangeViewModel })
            {
                range.PropertyChanged += (sender, e) => Apply();
            }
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

        /// <summary>
        /// Whether the strategy passes every option: its account type, its age, its return over the chosen period (a strategy
        /// whose return of that period is not loaded yet does not pass until it is), its copiers, its funds in management and
        /// its fees (the commission rate is the volume fee, in USD per million; the other fees in percent).
        /// </summary>
        public bool Matches(IStrategyProvider strategyProvider)
        {
            // All passes any account, Live requires IsLive, and any other type requires a demo
            // account. A null return makes the lifted > comparison false, so that strategy fails.
            // The -1 minimums let zero followers or zero funds pass. A null volume fee counts as
            // 0. Management and performance fees are fractions, so 0.02 becomes 2 and is checked
            // against the percent range.
            return (_accountType == StrategyProviderAccountType.All || (_accountType == StrategyProviderAccountType.Live) == strategyProvider.IsLive)
                && strategyProvider.CreationTime <= DateTime.UtcNow.AddMonths(-MinimumMonths(_strategyAge))
                && (_strategyRoi == StrategyRoi.Any || RoiOf(strategyProvider) > MinimumRoi(_strategyRoi))
                && strategyProvider.FollowersCount > MinimumFollowers(_followersAmount)
                && strategyProvider.FundsInManagement > MinimumFunds(_fundsInManagement)
                && Contains(CommissionRateRangeViewModel, strategyProvider.VolumeFee ?? 0)
                && Contains(ManagementFeeRangeViewModel, strategyProvider.ManagementFee * 100)
                && Contains(PerformanceFeeRangeViewModel, strategyProvider.PerformanceFee * 100);
        }

        private decimal? RoiOf(IStrategyProvider strategyProvider)
        {
            if (_strategyRoiPeriod == StrategyRoiPeriod.AllTime)
            {
                return strategyProvider.AllTimeRoi;
            }

            IReadOnlyList<Roi> rois = _roiRepository.GetRois(strategyProvider, _strategyRoiPeriod);
            // The last entry is taken as the period's return. An empty list gives null, which
            // fails the filter.
            return rois.Count == 0 ? (decimal?)null : (decimal)rois[rois.Count - 1].RoiValueInPercent;
        }

        private void OnRoisLoaded(long strategyProviderId)
        {
            // Only when a return threshold is active and the period isn't all-time can a newly
            // loaded return change a result. The id is not used, so every list re-filters.
            if (_strategyRoi != StrategyRoi.Any && _strategyRoiPeriod != StrategyRoiPeriod.AllTime)
            {
                Changed?.Invoke();
            }
        }

        /// <summary>
        /// Both ends are inclusive, so a fee of 0 or 100 passes the full range.
        /// </summary>
        private static bool Contains(IRangeViewModel range, decimal value) => value >= range.From && value <= range.To;

        /// <summary>
        /// Any other value maps to 0 months, so the age check then only requires a creation time
        /// not later than now.
        /// </summary>
        private static int MinimumMonths(StrategyAge age) => age switch
        {
            StrategyAge.MoreThanMonth => 1,
            StrategyAge.MoreThanThreeMonths => 3,
            StrategyAge.MoreThanSixMonths => 6,
            StrategyAge.MoreThanYear => 12,
            _ => 0
        };

        /// <summary>
        /// The fallback 0 is never reached through Matches, because Any short-circuits before this
        /// is called.
        /// </summary>
        private static decimal MinimumRoi(StrategyRoi roi) => roi switch
        {
            StrategyRoi.MoreThan10Percent => 10,
            StrategyRoi.MoreThan50Percent => 50,
            StrategyRoi.MoreThan100Percent => 100,
            _ => 0
        };

        /// <summary>
        /// The check is strictly greater, so MoreThan10 needs 11 or more, and the fallback -1 lets
        /// a strategy with no followers pass.
        /// </summary>
        private static int MinimumFollowers(StrategyFollowersAmount amount) => amount switch
        {
            StrategyFollowersAmount.MoreThan10 => 10,
            StrategyFollowersAmount.MoreThan50 => 50,
            StrategyFollowersAmount.MoreThan100 => 100,
            _ => -1
        };

        /// <summary>
        /// As with followers, -1 lets a strategy with no funds in management pass when no threshold
        /// is chosen.
        /// </summary>
        private static decimal MinimumFunds(StrategyFundsInManagement funds) => funds switch
        {
            StrategyFundsInManagement.MoreThan1000 => 1000,
            StrategyFundsInManagement.MoreThan10000 => 10000,
            StrategyFundsInManagement.MoreThan100000 => 100000,
            _ => -1
        };

        private void Reset()
        {
            // Each assignment goes through Set, so every option that actually changes raises
            // Changed and tracks one event. Each range reset then raises two property changes, so
            // a full reset tracks at least six more events.
            SelectedAccountType = default;
            SelectedStrategyAge = default;
            SelectedStrategyRoi = default;
            SelectedStrategyRoiPeriod = default;
            SelectedStrategyFollowersAmount = default;
            SelectedStrategyFundsInManagement = default;
            // The foreach casts each range to FeeRangeViewModel, which holds because all three are
            // created as FeeRangeViewModel; another IRangeViewModel implementation would throw
            // InvalidCastException here.
            foreach (FeeRangeViewModel range in new[] { CommissionRateRangeViewModel, ManagementFeeRangeViewModel, PerformanceFeeRangeViewModel })
            {
                range.Reset();
            }
        }

        private void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            // Apply runs only when SetProperty reports a change, so picking the already selected
            // option neither refilters nor tracks anything.
            if (SetProperty(ref field, value, name))
            {
                Apply();
            }
        }

        /// <summary>The user changed the filter: the list follows it at once, and the analytics are told of the filter applied.</summary>
        private void Apply()
        {
            // Changed is raised before tracking, so the lists update before the analytics call.
            Changed?.Invoke();
            _analyticService.Track(new StrategiesFilterAppliedEvent(_accountType, _strategyAge, _strategyRoi, _strategyRoiPeriod, _followersAmount, _fundsInManagement,
                CommissionRateRangeViewModel.From, CommissionRateRangeViewModel.To, ManagementFeeRangeViewModel.From, ManagementFeeRangeViewModel.To,
                PerformanceFeeRangeViewModel.From, PerformanceFeeRangeViewModel.To));
        }

        private static IReadOnlyList<T> Values<T>()
        {
            // Enum.GetValues orders the values by their underlying numbers, which sets the order
            // of the choices shown.
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }
    }
}
