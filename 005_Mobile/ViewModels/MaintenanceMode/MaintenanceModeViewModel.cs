/*
 * Reads the end time from the maintenance service on construction and again each second on the UI
 * thread, and exposes the remaining time, rounded up, as hours, minutes and seconds. When it
 * reaches zero the timer is stopped and the screen closes itself.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.MaintenanceMode
{
    /// <summary>
    /// Counts down, second by second, to the end of the maintenance window and closes when it is over; until then it
    /// holds the screen.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MaintenanceModeViewModel))]
    public sealed class MaintenanceModeViewModel : ViewModelBase, IHoldingScreenViewModel, IDisposable
    {
        private readonly IMaintenanceModeService _maintenanceModeService;
        private readonly INavigationService _navigationService;
        private readonly IUIThreadDispatcher _dispatcher;
        private readonly Timer _timer;
        private TimeSpan _remaining;

        public MaintenanceModeViewModel(IMaintenanceModeService maintenanceModeService, INavigationService navigationService, IUIThreadDispatcher dispatcher)
        {
            _maintenanceModeService = maintenanceModeService;
            _navigationService = navigationService;
            _dispatcher = dispatcher;
            UpdateRemaining();
            _timer = new Timer(_ => _dispatcher.ExecuteAsync(Tick), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }

        public string AnalyticScreenId => "MaintenanceMode";

        /// <summary>
        /// TotalHours keeps whole days in the hour count: 26 h 5 min shows Hour 26, Minute 5.
        /// </summary>
        public int Hour => (int)_remaining.TotalHours;

        public int Minute => _remaining.Minutes;

        public int Second => _remaining.Seconds;

        public string MaintenanceMessage => _maintenanceModeService.Message;

        public bool IsHolding => _remaining > TimeSpan.Zero;

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void Tick()
        {
            UpdateRemaining();
            RaisePropertyChanged(nameof(Hour));
            RaisePropertyChanged(nameof(Minute));
            RaisePropertyChanged(nameof(Second));
            if (_remaining == TimeSpan.Zero)
            {
                // Stopping the timer first keeps later ticks from running after the close.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                _navigationService.Close(this);
            }
        }

        private void UpdateRemaining()
        {
            TimeSpan remaining = _maintenanceModeService.EndTimeUtc - DateTime.UtcNow;
            // Rounds up, so the display reaches zero only when the time is up: 59.2 s left shows
            // 0:01:00 and 0.3 s shows 0:00:01. A past end time gives exactly zero, which the check
            // in Tick relies on.
            _remaining = remaining > TimeSpan.Zero ? TimeSpan.FromSeconds(Math.Ceiling(remaining.TotalSeconds)) : TimeSpan.Zero;
        }
    }
}
