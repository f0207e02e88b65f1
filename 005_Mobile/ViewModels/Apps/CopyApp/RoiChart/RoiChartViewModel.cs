/*
 * View model for one period of ROI points, backing both the plain chart and the chart with axes.
 * Update stores the period and points, then recomputes the end value, the axes' ranges and the
 * lowest and highest points. It then announces the period and the points as changed. Until the
 * first Update there are no points, and the axes keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The return points of one period; setting new points updates the end value, the axes' ranges and the extreme points as well.
    /// </summary>
    public sealed class RoiChartViewModel : ViewModelBase, IRoiChartViewModel, IRoiChartWithAxesViewModel
    {
        private readonly RoiExtremumViewModel _extremum = new RoiExtremumViewModel();
        /// <summary>
        /// The time axis has no label format; the return axis shows up to two decimals followed by
        /// a percent sign.
        /// </summary>
        private readonly RoiChartAxisViewModel<MinMax<DateTime>> _axisX = new RoiChartAxisViewModel<MinMax<DateTime>>(null);
        private readonly RoiChartAxisViewModel<MinMax> _axisY = new RoiChartAxisViewModel<MinMax>("{0:0.##}%");
        private readonly RoiChartExtremumViewModel _minimum = new RoiChartExtremumViewModel();
        private readonly RoiChartExtremumViewModel _maximum = new RoiChartExtremumViewModel();
        private IReadOnlyList<Roi> _rois = new Roi[0];
        private StrategyRoiPeriod _period;

        public RoiChartViewModel(bool isLive, StrategyRoiPeriod period)
        {
            IsLive = isLive;
            _period = period;
            // Gives the end-value card its period text from the start, while there are still no
            // points.
            _extremum.Update(period, _rois);
        }

        public IReadOnlyList<Roi> Rois => _rois;

        public bool IsLive { get; }

        public StrategyRoiPeriod StrategyRoiPeriod => _period;

        public IRoiExtremumViewModel ExtremumViewModel => _extremum;

        public IRoiChartAxisViewModel<MinMax<DateTime>> AxisXViewModel => _axisX;

        public IRoiChartAxisViewModel<MinMax> AxisYViewModel => _axisY;

        public IRoiChartExtremumViewModel MinimumExtremumViewModel => _minimum;

        public IRoiChartExtremumViewModel MaximumExtremumViewModel => _maximum;

        public void Update(StrategyRoiPeriod period, IReadOnlyList<Roi> rois)
        {
            _period = period;
            _rois = rois;
            _extremum.Update(period, rois);
            UpdateAxesAndExtremums();
            // Raised last, so a view that redraws when Rois changes already finds the new ranges
            // and extreme points.
            RaisePropertyChanged(nameof(StrategyRoiPeriod));
            RaisePropertyChanged(nameof(Rois));
        }
    
        private void UpdateAxesAndExtremums()
        {
            // The Aggregate calls below throw on an empty list, so when there are no points the
            // axes and extreme points are cleared instead.
            if (_rois.Count == 0)
            {
                _axisX.MinMax = default;
                _axisY.MinMax = MinMax.Empty;
                _minimum.Update(default);
                _maximum.Update(default);
                return;
            }

            // The time range uses Min and Max rather than the first and last point, so it does not
            // depend on the points' order.
            _axisX.MinMax = new MinMax<DateTime>(_rois.Min(roi => roi.DateTime), _rois.Max(roi => roi.DateTime));
            // Strict comparisons keep the earlier point on a tie, so among several equal lowest
            // values the first one is marked; the same holds for the highest. If every point is
            // 5%, the return range becomes 4 to 6.
            var minimum = _rois.Aggregate((a, b) => b.RoiValueInPercent < a.RoiValueInPercent ? b : a);
            var maximum = _rois.Aggregate((a, b) => b.RoiValueInPercent > a.RoiValueInPercent ? b : a);
            // A flat line still gets a range, so the axis has labels and the line a place.
            _axisY.MinMax = minimum.RoiValueInPercent < maximum.RoiValueInPercent
                ? new MinMax(minimum.RoiValueInPercent, maximum.RoiValueInPercent)
                : new MinMax(minimum.RoiValueInPercent - 1, maximum.RoiValueInPercent + 1);
            _minimum.Update(minimum);
            _maximum.Update(maximum);
        }
    }
}
