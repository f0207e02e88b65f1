/*
 * Every value passes through Coerce, both in the constructor and in the setter, so Value never
 * lies outside the bounds that are set. A null bound leaves that side open. StepSize is only
 * stored and plays no part in clamping.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// A numeric drawing setting kept within its bounds.
    /// </summary>
    public class DrawingNumberParameterViewModel<T> : DrawingParameterViewModel where T : struct, IComparable<T>
    {
        private T _value;

        public DrawingNumberParameterViewModel(string name, IChartColorsViewModel colors, T value, T? minValue, T? maxValue, T stepSize)
            : base(name, colors)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            StepSize = stepSize;
            _value = Coerce(value);
        }

        public T? MinValue { get; }

        public T? MaxValue { get; }

        public T StepSize { get; }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, Coerce(value));
        }

        private T Coerce(T value)
        {
            // With bounds 1 to 5: 0 gives 1, 7 gives 5 and 3 stays 3. The lower bound is checked
            // first, so if min exceeds max, low values still get min.
            if (MinValue.HasValue && value.CompareTo(MinValue.Value) < 0)
            {
                return MinValue.Value;
            }

            return MaxValue.HasValue && value.CompareTo(MaxValue.Value) > 0 ? MaxValue.Value : value;
        }
    }
}
