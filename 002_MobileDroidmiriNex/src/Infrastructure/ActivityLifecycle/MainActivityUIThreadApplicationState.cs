/*
 * Tracks whether MainActivity is started and whether it is in the foreground, using the UI-thread
 * lifecycle events. Start and stop set the inherited IsActive, resume and pause set IsPaused, and
 * events from every other activity are ignored. Subscriptions are made in the constructor and are
 * removed only by Dispose.
 */
using System;
using Android.App;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    internal class MainActivityUIThreadApplicationState : ApplicationStateBase,
        IMainActivityUIThreadApplicationState
    {
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;

        public MainActivityUIThreadApplicationState(IActivitiesLifecycleUIThreadEventsSource
            activitiesLifecycleUIThreadEventsSource)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;

            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
            _activitiesLifecycleUIThreadEventsSource.ActivityPaused += OnActivityPaused;
            _activitiesLifecycleUIThreadEventsSource.ActivityResumed += OnActivityResumed;
        }

        /// <summary>
        /// This starts false and is true only between a MainActivity pause and the following
        /// resume.
        /// </summary>
        public bool IsPaused { get; private set; }

        private void OnActivityResumed(Activity activity)
        {
            // Each handler asserts it is on the UI thread. The subscriptions go through the
            // UI-thread interface, whose events are raised directly inside the Android lifecycle
            // callback.
            ThreadAssert.IsUI();

            if (IsMainActivity(activity))
            {
                IsPaused = false;
            }
        }

        private void OnActivityPaused(Activity activity)
        {
            ThreadAssert.IsUI();

            if (IsMainActivity(activity))
            {
                IsPaused = true;
            }
        }

        private void OnActivityStopped(Activity activity)
        {
            ThreadAssert.IsUI();

            if (IsMainActivity(activity))
            {
                IsActive = false;
            }
        }

        private void OnActivityStarted(Activity activity)
        {
            ThreadAssert.IsUI();

            if (IsMainActivity(activity))
            {
                IsActive = true;
            }
        }
        
        /// <summary>
        /// This is a type test, so subclasses of MainActivity also count as the main activity, and
        /// a null argument gives false.
        /// </summary>
        private static bool IsMainActivity(IDisposable activity)
        {
            return activity is MainActivity;
        }
        
        public void Dispose()
        {
            // Removal uses the same method groups the constructor added, which detaches every
            // handler. The events source itself is not disposed here.
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
            _activitiesLifecycleUIThreadEventsSource.ActivityPaused -= OnActivityPaused;
            _activitiesLifecycleUIThreadEventsSource.ActivityResumed -= OnActivityResumed;
        }
    }
}
