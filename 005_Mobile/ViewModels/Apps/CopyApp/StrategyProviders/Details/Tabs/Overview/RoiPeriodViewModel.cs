/*
 * One selectable ROI period with a short display name. SelectCommand passes this entry to the
 * callback given by its owner, which sets IsSelected on it and clears it on the others; the entry
 * never changes IsSelected itself.
 */
using System;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public sealed class RoiPeriodViewModel : ViewModelBase, IRoiPeriodViewModel
    {
        private bool _isSelected;

        public RoiPeriodViewModel(StrategyRoiPeriod period, Action<RoiPeriodViewModel> select)
        {
            Period = period;
            Title = period.ToShortDisplayName();
            SelectCommand = new MobileCommand(() => select(this));
        }

        public StrategyRoiPeriod Period { get; }

        public string Title { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand SelectCommand { get; }
    }
}
