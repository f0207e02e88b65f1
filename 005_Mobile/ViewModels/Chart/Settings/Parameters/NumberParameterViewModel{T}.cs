/*
 * Holds a named number whose value is clamped into optional bounds on construction and on every
 * set; a null bound leaves that side open.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// A numeric indicator parameter (period, deviation …) kept within its bounds.
    /// </summary>
    public sealed class NumberParameterViewModel<T> : ViewModelBase, IViewModelWithValidation where T : struct, IComparable<T>
    {
        private T _value;

        public NumberParameterViewModel(string name, T value, T? minValue, T? maxValue, T stepSize)
        {
            Name = name;
            MinValue = minValue;
            MaxValue = maxValue;
            StepSize = stepSize;
            // The bounds are assigned first because Coerce reads them.
            _value = Coerce(value);
        }

        public string Name { get; }

        /// <summary>Stays empty: values outside the bounds are brought within them.</summary>
        public ValidationErrors Errors { get; } = new ValidationErrors();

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
            // Example: with bounds 1 and 100, 0 becomes 1, 150 becomes 100 and 20 stays; StepSize
            // plays no part in this.
            if (MinValue.HasValue && value.CompareTo(MinValue.Value) < 0)
            {
                return MinValue.Value;
            }

            return MaxValue.HasValue && value.CompareTo(MaxValue.Value) > 0 ? MaxValue.Value : value;
        }
    }
}
