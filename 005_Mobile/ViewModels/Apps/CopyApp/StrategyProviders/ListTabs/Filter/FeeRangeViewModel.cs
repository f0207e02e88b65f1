/*
 * Holds a two-ended range inside fixed bounds for a range slider. Each setter clamps its end
 * between the bound and the other end, and Reset widens the range back to the bounds.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.RangeSlider;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
    /// <summary>
    /// A fee range within fixed bounds; the ends are kept in order and within the bounds.
    /// </summary>
    public sealed class FeeRangeViewModel : ViewModelBase, IRangeViewModel
    {
        private decimal _from;
        private decimal _to;

        public FeeRangeViewModel(decimal minValue, decimal maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            Reset();
        }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public decimal From
        {
            get => _from;
            // For example, with bounds 0 and 100 and To at 30, setting From to 45 stores 30.
            set => SetProperty(ref _from, Clamp(value, MinValue, _to));
        }

        public decimal To
        {
            get => _to;
            // To cannot go below From or above MaxValue.
            set => SetProperty(ref _to, Clamp(value, _from, MaxValue));
        }

        public void Reset()
        {
            // The fields are written directly, because the setters would clamp against the old
            // other end. At construction To is still 0, so setting From through its property would
            // be forced to 0.
            _from = MinValue;
            _to = MaxValue;
            RaisePropertyChanged(nameof(From));
            RaisePropertyChanged(nameof(To));
        }

        private static decimal Clamp(decimal value, decimal min, decimal max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}
