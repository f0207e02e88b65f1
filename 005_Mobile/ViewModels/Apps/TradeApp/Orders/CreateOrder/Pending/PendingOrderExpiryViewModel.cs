/*
 * Keeps a pending order's expiry as a date plus a time of day to the minute, with a text of the
 * time left. Every change to the date or time recomputes that text. An expiry at or before now is
 * first moved to a minute after now. Expiry gives null while the switch is off.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// The expiry in the user's time; by default a day from now. An expiry in the past is moved to
    /// a minute from now.
    /// </summary>
    public sealed class PendingOrderExpiryViewModel : ViewModelBase, IPendingOrderExpiryViewModel
    {
        private readonly Func<DateTime> _now;
        /// <summary>
        /// Holds text such as "1d 2h 5m". It is empty only until the constructor's first update.
        /// </summary>
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _duration = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(string.Empty);
        private bool _isEnabled;
        private DateTime _date;
        private TimeSpan _time;

        public PendingOrderExpiryViewModel(Func<DateTime> nowInUserZone, DateTime? expiry = null)
        {
            _now = nowInUserZone;
            // A given expiry turns the switch on. Without one the switch starts off, yet the
            // fields still show this time tomorrow.
            _isEnabled = expiry.HasValue;
            DateTime value = expiry ?? nowInUserZone().AddDays(1);
            _date = value.Date;
            // Seconds are dropped, so 14:37:52 becomes 14:37.
            _time = new TimeSpan(value.TimeOfDay.Hours, value.TimeOfDay.Minutes, 0);
            UpdateDuration();
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                // Only the date part is kept; the time of day comes from Time.
                SetProperty(ref _date, value.Date);
                UpdateDuration();
            }
        }

        public TimeSpan Time
        {
            get => _time;
            set
            {
                SetProperty(ref _time, value);
                UpdateDuration();
            }
        }

        public IValueViewModel<string> Duration => _duration;

        /// <summary>The expiry in the user's time, or null when the order does not expire.</summary>
        public DateTime? Expiry => IsEnabled ? _date + _time : (DateTime?)null;

        private void UpdateDuration()
        {
            DateTime now = _now();
            // An expiry equal to now counts as past.
            if (_date + _time <= now)
            {
                DateTime next = now.AddMinutes(1);
                SetProperty(ref _date, next.Date, nameof(Date));
                // Raised under the Date and Time names, so views bound to them show the moved
                // value.
                SetProperty(ref _time, new TimeSpan(next.Hour, next.Minute, 0), nameof(Time));
            }

            TimeSpan left = _date + _time - now;
            // For example, 1 day 3 hours 20 minutes left gives "1d 3h 20m", and 45 minutes gives
            // "0h 45m".
            _duration.Value = left.TotalDays >= 1 ? $"{(int)left.TotalDays}d {left.Hours}h {left.Minutes}m" : $"{left.Hours}h {left.Minutes}m";
        }
    }
}
