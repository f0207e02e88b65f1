using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// One extreme point of the ROI chart; no value while the chart has no points.
    /// </summary>
    public sealed class RoiChartExtremumViewModel : ViewModelBase, IRoiChartExtremumViewModel
    {
        private Roi _roi;
        private decimal? _value;

        public Roi Roi
        {
            get => _roi;
            private set => SetProperty(ref _roi, value);
        }

        public decimal? Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        public void Update(Roi roi)
        {
            Value = roi.IsDefault() ? (decimal?)null : (decimal)roi.RoiValueInPercent;
            Roi = roi;
        }
    }
}
