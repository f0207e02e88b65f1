/*
 * An immutable row made once per favourite period. Its title comes from the shared period
 * converter, and its click hands the period to the callback that the list supplies.
 */
using System;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// One favourite period of the dialog; a click picks it for the chart.
    /// </summary>
    public sealed class ShowFavoriteChartFramePeriodsDialogFragmentItemViewModel : ViewModelBase, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel
    {
        public ShowFavoriteChartFramePeriodsDialogFragmentItemViewModel(ChartFramePeriod period, bool isSelected, Action<ChartFramePeriod> select)
        {
            Title = ChartFramePeriodToStringConverter.Instance.Convert(period);
            IsSelected = isSelected;
            // The period is captured by the lambda, so each row's command selects its own period.
            ClickCommand = new MobileCommand(() => select(period));
        }

        public string Title { get; }

        public bool IsSelected { get; }

        public IMobileCommand ClickCommand { get; }
    }
}
