/*
 * Holds the period's display text and the return of the last point in list order, converted to
 * decimal; Update replaces both from a period and its points.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Converters;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The return at the end of the shown period, null while there are no points.
    /// </summary>
    public sealed class RoiExtremumViewModel : ViewModelBase, IRoiExtremumViewModel
    {
        private string _formattedPeriod;
        private decimal? _value;

        public string FormattedPeriod
        {
            get => _formattedPeriod;
            private set => SetProperty(ref _formattedPeriod, value);
        }

        public decimal? Value
        {
            get => _value;
            private set => SetProperty(ref _value, value);
        }

        public void Update(StrategyRoiPeriod period, IReadOnlyList<Roi> rois)
        {
            FormattedPeriod = StrategyRoiPeriodToStringConverter.Instance.Convert(period);
            // The list's last element is used as given, with no sorting by time; an empty list
            // gives null.
            Value = rois.Count == 0 ? (decimal?)null : (decimal)rois.Last().RoiValueInPercent;
        }
    }
}
