/*
 * Keeps the application considered active for a grace period after it leaves the foreground.
 * Foreground activation stops the timer and sets the state active at once. Deactivation only
 * starts the timer, and when the timer fires the state copies the foreground state's current
 * value.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class DroidActiveApplicationState : ApplicationStateBase, IActiveApplicationState, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidActiveApplicationState));
        private readonly IPowerConsumingMainThreadTimer _backgroundPeriodTimer;
        private readonly IForegroundApplicationState _foregroundApplicationState;

        public DroidActiveApplicationState(IForegroundApplicationState foregroundApplicationState,
                                           IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _foregroundApplicationState = foregroundApplicationState;
            _backgroundPeriodTimer = timerFactory.Create(
                OnBackgroundPeriodTimeout,
                DroidBuildConfiguration.Instance.BackgroundActivityTimeout,
                false);
            _foregroundApplicationState.Activated += ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated += ForegroundStateOnDeactivated;
        }

        private void OnBackgroundPeriodTimeout()
        {
            // The timer is stopped on its first firing, so the check runs once per background
            // period.
            _backgroundPeriodTimer.Stop();
            // Example with a 60 second timeout: the app leaves the foreground at 0 s and returns
            // at 30 s, so the timer is stopped and the state never turns inactive. Without the
            // return, it turns inactive at 60 s.
            IsActive = _foregroundApplicationState.IsActive;
            if (!IsActive)
            {
                _logger.Info("DroidActiveApplicationState Deactivated");
            }
        }

        private void ForegroundStateOnActivated()
        {
            _logger.Info("DroidActiveApplicationState Activated");
            _backgroundPeriodTimer.Stop();
            IsActive = true;
        }

        private void ForegroundStateOnDeactivated()
        {
            _logger.Info(
                $"DroidActiveApplicationState Deactivating. Starting background period timer: {DroidBuildConfiguration.Instance.BackgroundActivityTimeout.TotalSeconds} sec.");
            // IsActive stays true until the timer fires or the foreground state activates again.
            _backgroundPeriodTimer.Start();
        }

        public void Dispose()
        {
            _logger.Info("DroidActiveApplicationState Disposed");
            // Disposes the timer and detaches from the foreground state, so the state changes no
            // further after this call.
            _backgroundPeriodTimer.Dispose();
            _foregroundApplicationState.Activated -= ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated -= ForegroundStateOnDeactivated;
        }
    }
}
