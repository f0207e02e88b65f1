/*
 * Reports which of four fixed trading sessions are open, along with the user's local time. A
 * one-shot timer fires at the next whole minute and re-arms itself for the following one, raising
 * a change for all properties each time. The texts are computed fresh from the clock on each read,
 * and Dispose stops the timer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The world's trading sessions open now (each from 8:00 to 17:00 on weekdays in its city's
    /// time) and the local time, refreshed on each whole minute.
    /// </summary>
    [Export(typeof(ITradingSessionsPageViewModel), InstanceKind.MultiInstance)]
    public class TradingSessionsPageViewModel : ViewModelBase, ITradingSessionsPageViewModel, IDisposable
    {
        private static readonly (string Name, string TimeZoneId)[] Sessions =
        {
            ("Sydney", "Australia/Sydney"),
            ("Tokyo", "Asia/Tokyo"),
            ("London", "Europe/London"),
            ("New York", "America/New_York")
        };

        private readonly Timer _timer;

        public TradingSessionsPageViewModel()
        {
            // An infinite period makes the timer fire once; OnMinute sets the next due time.
            _timer = new Timer(_ => OnMinute(), null, UntilNextMinute(), Timeout.InfiniteTimeSpan);
        }

        public string TradingSessionsPrefix => "Sessions:";

        public string TradingSessions
        {
            get
            {
                // One clock reading is used for all sessions, so they are judged at the same
                // instant.
                var utcNow = DateTime.UtcNow;
                var open = Sessions.Where(s => IsOpen(s.TimeZoneId, utcNow)).Select(s => s.Name).ToList();
                return open.Count == 0 ? "Closed" : string.Join(", ", open);
            }
        }

        public string Time => DateTime.UtcNow.ToUserTime().ToString("t", CultureInfo.CurrentCulture);

        public void Dispose()
        {
            _timer.Dispose();
        }

        private static TimeSpan UntilNextMinute()
        {
            // For example, at 12:00:40 UTC the remainder is 40 s, giving 20 s until 12:01:00.
            // Exactly on the minute it gives a full minute, never zero.
            return TimeSpan.FromTicks(TimeSpan.TicksPerMinute - DateTime.UtcNow.Ticks % TimeSpan.TicksPerMinute);
        }

        private void OnMinute()
        {
            _timer.Change(UntilNextMinute(), Timeout.InfiniteTimeSpan);
            // This runs on a thread-pool thread of the timer, not on the UI thread.
            RaisePropertyChanged(string.Empty);
        }

        private static bool IsOpen(string timeZoneId, DateTime utcNow)
        {
            TimeZoneInfo timeZone;
            try
            {
                timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            }
            catch (TimeZoneNotFoundException)
            {
                // A zone the platform does not know makes that session count as closed instead of
                // failing the whole text.
                return false;
            }

            var local = TimeZoneInfo.ConvertTimeFromUtc(utcNow, timeZone);
            // Weekends and hours outside 8 up to but not including 17 local time count as closed;
            // for example, 16:59 is open and 17:00 is not.
            return local.DayOfWeek != DayOfWeek.Saturday && local.DayOfWeek != DayOfWeek.Sunday && local.Hour >= 8 && local.Hour < 17;
        }
    }
}
