/*
 * Keeps the process pinged on a schedule that adapts to how long the previous run survived. On
 * construction it reads the stored ping period and doubles it, capped at thirty minutes, when the
 * previous run lived under ten minutes. It then performs a first ping and records the start time.
 * Each ping, from construction or from an alarm, schedules the next single alarm, restarts the
 * Android service at most once per restart period and records the alive time. When the alive
 * application state activates, the default period is restored.
 */
using System;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive
{
    public class KeepAliveService
    {
        /// <summary>
        /// The preference names below are keys inside this private shared preferences section, and
        /// every value is stored as a long count of ticks.
        /// </summary>
        private const string PreferencesSectionName = "KEEP_ALIVE_SERVICE";
        private const string CurrentPingPeriodPreferenceName = "current_ping_period";
        private const string LastStartTimePreferenceName = "last_start_time";
        private const string LastAliveTimePreferenceName = "last_alive_time";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KeepAliveService));
        private readonly IAliveApplicationState _aliveApplicationState;

        private readonly TimeSpan _defaultKeepAlivePeriod = DroidBuildConfiguration.Instance.DefaultKeepAlivePeriod;

        private readonly Intent _keepAliveServiceIntent =
            new Intent(Android.App.Application.Context, typeof(KeepAliveAndroidService));

        private readonly TimeSpan _maxPingPeriod = 30.Minutes();
        private readonly TimeSpan _minAlivePeriod = 10.Minutes();
        private readonly ISharedPreferences _preferences;
        private readonly ISharedPreferencesEditor _preferencesEditor;
        private readonly TimeSpan _serviceRestartPeriod = 15.Minute();

        private readonly ISingularAlarmCreator _singularAlarmCreator;

        /// <summary>
        /// Backing field for the ping period. LoadCurrentPingPeriod writes it directly, so loading
        /// does not trigger a save.
        /// </summary>
        private TimeSpan _currentPingPeriod;

        /// <summary>
        /// MinValue makes the first ping always restart the service, because the elapsed time is
        /// then far beyond the restart period.
        /// </summary>
        private DateTime _serviceStartTime = DateTime.MinValue;

        public KeepAliveService(IAlarmSource alarmSource,
                                ISingularAlarmCreator singularAlarmCreator,
                                IAliveApplicationState aliveApplicationState)
        {
            _singularAlarmCreator = singularAlarmCreator;
            _aliveApplicationState = aliveApplicationState;

            _preferences = Android.App.Application.Context.GetSharedPreferences(PreferencesSectionName,
                                                                                FileCreationMode.Private);
            // Null when no preferences were obtained. Every read then yields null and every write
            // is skipped.
            _preferencesEditor = _preferences?.Edit();
            alarmSource.Alarm += OnAlarm;
            _aliveApplicationState.Activated += AliveApplicationStateOnActivated;
            // Order matters: the adjustment must read the previous run's start and alive times
            // before OnPing and UpdateLastStartTime overwrite them.
            LoadCurrentPingPeriod();
            AdjustCurrentPingPeriodIfNeeded();
            OnPing();
            UpdateLastStartTime();
        }

        private TimeSpan CurrentPingPeriod
        {
            get { return _currentPingPeriod; }
            // Persists only on a real change, so assigning the same period writes nothing to
            // preferences.
            set
            {
                if (_currentPingPeriod == value)
                {
                    return;
                }

                _currentPingPeriod = value;
                SaveCurrentPingPeriod();
            }
        }

        private TimeSpan? GetPreference(string preferenceName, TimeSpan defaultValue)
        {
            if (_preferences == null)
            {
                return null;
            }

            // Returns the stored ticks, or the default's ticks when the key is absent. It returns
            // null only when preferences are unavailable.
            return TimeSpan.FromTicks(_preferences.GetLong(preferenceName, defaultValue.Ticks));
        }

        private DateTime? GetPreference(string preferenceName, DateTime defaultValue)
        {
            if (_preferences == null)
            {
                return null;
            }

            // Ticks are read back as UTC, matching the UtcNow values that the update methods
            // write.
            return new DateTime(_preferences.GetLong(preferenceName, defaultValue.Ticks), DateTimeKind.Utc);
        }

        private void PutPreference(string preferenceName, TimeSpan value)
        {
            if (_preferencesEditor == null)
            {
                return;
            }

            _preferencesEditor.PutLong(preferenceName, value.Ticks);
            // Commit writes synchronously, so the value is stored before the method returns.
            _preferencesEditor.Commit();
        }

        private void PutPreference(string preferenceName, DateTime value)
        {
            if (_preferencesEditor == null)
            {
                return;
            }

            _preferencesEditor.PutLong(preferenceName, value.Ticks);
            _preferencesEditor.Commit();
        }

        private void LoadCurrentPingPeriod()
        {
            _currentPingPeriod = (GetPreference(CurrentPingPeriodPreferenceName, _defaultKeepAlivePeriod) ??
                                  _defaultKeepAlivePeriod);
            _logger.Info($"{nameof(LoadCurrentPingPeriod)}: {_currentPingPeriod}");
        }

        private void SaveCurrentPingPeriod()
        {
            PutPreference(CurrentPingPeriodPreferenceName, _currentPingPeriod);
            _logger.Info($"{nameof(SaveCurrentPingPeriod)}: {_currentPingPeriod}");
        }

        private void UpdateLastStartTime()
        {
            PutPreference(LastStartTimePreferenceName, DateTime.UtcNow);
        }

        private void UpdateLastAliveTime()
        {
            PutPreference(LastAliveTimePreferenceName, DateTime.UtcNow);
        }

        private void AliveApplicationStateOnActivated()
        {
            // Unsubscribes first, so the default period is restored at most once per instance.
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;
            RestoreDefaultPingPeriod();
            UpdateLastAliveTime();
        }

        private void RestoreDefaultPingPeriod()
        {
            _logger.Info("RestoreDefaultPingPeriod");
            CurrentPingPeriod = _defaultKeepAlivePeriod;
        }

        private void AdjustCurrentPingPeriodIfNeeded()
        {
            var lastStartTime = GetPreference(LastStartTimePreferenceName, UnixTimeFormatHelper.Min);
            var lastAliveTime = GetPreference(LastAliveTimePreferenceName, UnixTimeFormatHelper.Max);
            // This is a subtraction of nullable values. When preferences are unavailable the
            // result is null, the comparison below is false and the period stays unchanged.
            var lastAlivePeriod = lastAliveTime - lastStartTime;
            _logger.Info($"{nameof(lastAlivePeriod)}: {lastAlivePeriod}");
            // Example: the previous run started at time T and was last alive at T plus 4 minutes.
            // That is under ten minutes, so a period of 8 minutes becomes 16, while 20 minutes
            // becomes 40 and is then capped to 30.
            if (lastAlivePeriod < _minAlivePeriod)
            {
                var newPeriod = CurrentPingPeriod;
                newPeriod = newPeriod.Multiply(2);
                if (newPeriod > _maxPingPeriod)
                {
                    newPeriod = _maxPingPeriod;
                }

                CurrentPingPeriod = newPeriod;
            }
        }

        private void RestartServiceIfNeeded()
        {
            // Restarts at most once per _serviceRestartPeriod; pings in between leave the running
            // service alone.
            if (DateTime.UtcNow - _serviceStartTime < _serviceRestartPeriod)
            {
                return;
            }

            // Stopping first makes the start below create the service anew, rather than only
            // delivering another start command to the running instance.
            Android.App.Application.Context.StopService(_keepAliveServiceIntent);
            Android.App.Application.Context.StartService(_keepAliveServiceIntent);
            _serviceStartTime = DateTime.UtcNow;
        }

        private void OnAlarm(Intent intent)
        {
            OnPing();
        }

        private void OnPing()
        {
            ScheduleNextAlarmIfNeeded();
            RestartServiceIfNeeded();
            UpdateLastAliveTime();
        }

        private void ScheduleNextAlarmIfNeeded()
        {
            // Once the period reaches the thirty-minute cap no alarm is scheduled, so pings then
            // come only from construction.
            if (_currentPingPeriod < _maxPingPeriod)
            {
                _singularAlarmCreator.CreateAlarm(_currentPingPeriod);
                _logger.Info($"ScheduleNextAlarm in {_currentPingPeriod}");
            }
        }
    }
}
