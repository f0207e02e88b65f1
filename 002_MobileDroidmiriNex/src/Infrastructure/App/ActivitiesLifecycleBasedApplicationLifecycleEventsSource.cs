/*
 * Turns per-activity start and stop notifications into application-wide foreground and background
 * events by counting started activities. Each activity callback first yields to the main thread
 * dispatcher and then adjusts the shared counter. Going from zero to one raises the foreground
 * events, and going from one to zero raises the background events. The same object serves two
 * interfaces, and each interface has its own private subscriber list.
 */
using System;
using Android.App;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ActivitiesLifecycleBasedApplicationLifecycleEventsSource :
        IApplicationLifecycleEventsSource,
        IApplicationLifecycleUIThreadEventsSource,
        IDisposable
    {
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Number of activities currently between start and stop, read or changed only after the
        /// main thread yield. Android starts a newly shown activity before stopping the previous
        /// one, so the count stays above zero while moving between screens.
        /// </summary>
        private int _startedActivitiesCount;

        public ActivitiesLifecycleBasedApplicationLifecycleEventsSource(
            IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            // These subscriptions are held until Dispose, so until then the activity events source
            // keeps this object referenced.
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
        }

        private async void OnActivityStarted(Activity activity)
        {
            // Because the method is async void, the activity callback returns at this await and
            // the counting runs later on the continuation.
            await _mainThreadDispatcher.YieldAsync();
            _startedActivitiesCount += 1;
            // Example: A starts (1, foreground), B starts (2), A stops (1), B stops (0,
            // background). Only the edge transitions fire events.
            if (_startedActivitiesCount == 1)
            {
                // Main thread subscribers run before UI thread subscribers, and both run on this
                // same continuation.
                EnterForegroundInMainThread?.Invoke();
                EnterForegroundInUIThread?.Invoke();
            }
        }

        private async void OnActivityStopped(Activity activity)
        {
            await _mainThreadDispatcher.YieldAsync();
            _startedActivitiesCount -= 1;
            if (_startedActivitiesCount == 0)
            {
                EnterBackgroundInMainThread?.Invoke();
                EnterBackgroundInUIThread?.Invoke();
            }
        }

        /// <summary>
        /// Explicit interface events route each interface's subscriptions to a separate private
        /// event, so identical event names carry different subscriber lists.
        /// </summary>
        event Action IApplicationLifecycleEventsSource.EnterForeground
        {
            add => EnterForegroundInMainThread += value;
            remove => EnterForegroundInMainThread -= value;
        }

        event Action IApplicationLifecycleEventsSource.EnterBackground
        {
            add => EnterBackgroundInMainThread += value;
            remove => EnterBackgroundInMainThread -= value;
        }

        event Action IApplicationLifecycleUIThreadEventsSource.EnterBackground
        {
            add => EnterBackgroundInUIThread += value;
            remove => EnterBackgroundInUIThread -= value;
        }

        event Action IApplicationLifecycleUIThreadEventsSource.EnterForeground
        {
            add => EnterForegroundInUIThread += value;
            remove => EnterForegroundInUIThread -= value;
        }

        private event Action EnterForegroundInMainThread;
        private event Action EnterBackgroundInMainThread;

        private event Action EnterForegroundInUIThread;
        private event Action EnterBackgroundInUIThread;

        public void Dispose()
        {
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
        }
    }
}
