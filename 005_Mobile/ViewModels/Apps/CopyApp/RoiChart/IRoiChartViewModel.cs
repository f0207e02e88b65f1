using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The return on investment of a strategy over a period, as points for a small chart.
    /// </summary>
    public interface IRoiChartViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<Roi> Rois { get; }

        bool IsLive { get; }

        StrategyRoiPeriod StrategyRoiPeriod { get; }

        IRoiExtremumViewModel ExtremumViewModel { get; }
    }
}
