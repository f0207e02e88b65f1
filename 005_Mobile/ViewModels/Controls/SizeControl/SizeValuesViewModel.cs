/*
 * Keeps an order size on the grid set by step and between min and max, with a validation error
 * when the size is zero or less. The setter records the error, stores 0 or the normalised value,
 * and fires ValueChanged on every assignment. Predefined values are flagged, not clamped, when
 * they fall outside the limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// A size kept between the minimum and the maximum and rounded down to the step; none (an emptied field reads
    /// as zero) is an error.
    /// </summary>
    public sealed class SizeValuesViewModel : ViewModelBase, ISizeValuesViewModel
    {
        private readonly decimal _min;
        private readonly decimal _max;
        /// <summary>
        /// A step of zero or less turns off rounding; only clamping remains.
        /// </summary>
        private readonly decimal _step;
        private decimal _value;

        public SizeValuesViewModel(decimal value, decimal min, decimal max, decimal step, string label, IEnumerable<decimal> predefinedValues)
        {
            _min = min;
            _max = max;
            _step = step;
            Label = label;
            // Predefined values outside min..max are kept in the list, with true passed as the
            // second SizeControlItem argument.
            PredefinedValues = new ValueViewModel<IReadOnlyList<SizeControlItem>>(predefinedValues.Select(v => new SizeControlItem(v, v < min || v > max)).ToArray());
            // The initial value skips the setter, so it is floored and clamped, no error is
            // recorded and no event fires; zero becomes min.
            _value = Normalize(value);
        }

        public decimal Value
        {
            get => _value;
            set
            {
                // The error is written before the value, so listeners see the new error state;
                // null clears it.
                Errors[nameof(Value)] = value <= 0 ? "Enter a size." : null;
                // Zero or less is stored as 0, not raised to min, so an emptied field stays at 0
                // and keeps its error.
                if (!SetProperty(ref _value, value <= 0 ? 0m : Normalize(value)))
                {
                    // When the stored value does not change, the notice is still raised, so a view
                    // showing 1.27 with step 0.05 is rewritten to 1.25.
                    RaisePropertyChanged();
                }

                // Fires on every assignment, changed or not.
                ValueChanged?.Invoke();
            }
        }

        public IValueViewModel<IReadOnlyList<SizeControlItem>> PredefinedValues { get; }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string Label { get; }

        public event Action ValueChanged;

        private decimal Normalize(decimal value)
        {
            if (_step > 0)
            {
                // Rounds down to a multiple of step: 1.27 with step 0.05 is 25.4 steps, floored to
                // 25, which gives 1.25.
                value = Math.Floor(value / _step) * _step;
            }

            // Clamping comes after flooring, so with step 0.01 and min 0.01 an input of 0.003
            // floors to 0 and then becomes 0.01.
            return Math.Min(_max, Math.Max(_min, value));
        }
    }
}
