using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// The ROI chart with date and percent axes and its extreme points.
    /// </summary>
    public interface IRoiChartWithAxesViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<Roi> Rois { get; }

        bool IsLive { get; }

        IRoiChartAxisViewModel<MinMax<DateTime>> AxisXViewModel { get; }

        IRoiChartAxisViewModel<MinMax> AxisYViewModel { get; }

        IRoiChartExtremumViewModel MinimumExtremumViewModel { get; }

        IRoiChartExtremumViewModel MaximumExtremumViewModel { get; }
    }
}
