using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The return points of one period; setting new points updates the end value as well.
    /// </summary>
    public sealed class RoiChartViewModel : ViewModelBase, IRoiChartViewModel
    {
        private readonly RoiExtremumViewModel _extremum = new RoiExtremumViewModel();
        private IReadOnlyList<Roi> _rois = new Roi[0];
        private StrategyRoiPeriod _period;

        public RoiChartViewModel(bool isLive, StrategyRoiPeriod period)
        {
            IsLive = isLive;
            _period = period;
            _extremum.Update(period, _rois);
        }

        public IReadOnlyList<Roi> Rois => _rois;

        public bool IsLive { get; }

        public StrategyRoiPeriod StrategyRoiPeriod => _period;

        public IRoiExtremumViewModel ExtremumViewModel => _extremum;

        public void Update(StrategyRoiPeriod period, IReadOnlyList<Roi> rois)
        {
            _period = period;
            _rois = rois;
            _extremum.Update(period, rois);
            RaisePropertyChanged(nameof(StrategyRoiPeriod));
            RaisePropertyChanged(nameof(Rois));
        }
    }
}
