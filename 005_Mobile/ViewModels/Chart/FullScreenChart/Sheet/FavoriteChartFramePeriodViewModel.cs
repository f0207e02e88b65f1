/*
 * A favourite period row in the period sheet; its title is converted from the period once, at
 * construction, and its click command calls the select callback with the captured period.
 */
using System;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// A favourite period in the chart's period sheet; a tap picks it.
    /// </summary>
    public sealed class FavoriteChartFramePeriodViewModel : ViewModelBase, IFavoriteChartFramePeriodViewModel
    {
        public FavoriteChartFramePeriodViewModel(IChartColorsViewModel colorsViewModel, ChartFramePeriod period, bool isSelected,
                                                 Action<ChartFramePeriod> select)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            Title = ChartFramePeriodToStringConverter.Instance.Convert(period);
            // Fixed for the row's lifetime, so the row never raises a change for it.
            IsSelected = isSelected;
            ClickCommand = new MobileCommand(() => select(period));
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public string Title { get; }

        public bool IsSelected { get; }

        public IMobileCommand ClickCommand { get; }
    }
}
