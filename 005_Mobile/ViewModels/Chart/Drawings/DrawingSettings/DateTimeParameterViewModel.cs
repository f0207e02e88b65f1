/*
 * Splits the constructor's value into a day and a time of day and keeps them as two nullable
 * fields. Each setter raises Value only when its own field really changed, so bindings to Value
 * update with either part. Value is null while no date is set; a missing time of day counts as
 * midnight.
 */
using System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// A drawing's anchor time, edited as a date and a time of day; <see cref="Value"/> joins them.
    /// </summary>
    public sealed class DateTimeParameterViewModel : DrawingParameterViewModel
    {
        private DateTime? _date;
        private TimeSpan? _timeOfDay;

        public DateTimeParameterViewModel(string name, IChartColorsViewModel colors, DateTime value) : base(name, colors)
        {
            _date = value.Date;
            _timeOfDay = value.TimeOfDay;
        }

        public DateTime? Date
        {
            get => _date;
            set
            {
                // Drops any time part, so setting 14:30 on some day stores just that day; the
                // comparison uses the stripped value.
                if (SetProperty(ref _date, value?.Date))
                {
                    RaisePropertyChanged(nameof(Value));
                }
            }
        }

        public TimeSpan? TimeOfDay
        {
            get => _timeOfDay;
            set
            {
                if (SetProperty(ref _timeOfDay, value))
                {
                    RaisePropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// A date with a null time of day gives that date at midnight.
        /// </summary>
        public DateTime? Value => _date.HasValue ? _date.Value + (_timeOfDay ?? TimeSpan.Zero) : null;
    }
}
