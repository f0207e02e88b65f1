/*
 * One row per moving average type; a tap hands the row itself to the callback the list gave it.
 */
using Common.Indicators.Internals;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// One indicator the chart can draw; a tap adds it.
    /// </summary>
    public sealed class AddIndicatorItemViewModel
    {
        public AddIndicatorItemViewModel(MovingAverageType type, System.Action<AddIndicatorItemViewModel> add)
        {
            Type = type;
            // The name is the enum member followed by " Moving Average", e.g. "Exponential Moving
            // Average"; the indicator sheet parses the first word back, so both must keep this
            // form.
            Name = $"{type} Moving Average";
            AddCommand = new MobileCommand(() => add(this));
        }

        public MovingAverageType Type { get; }

        public string Name { get; }

        public IMobileCommand AddCommand { get; }
    }
}
