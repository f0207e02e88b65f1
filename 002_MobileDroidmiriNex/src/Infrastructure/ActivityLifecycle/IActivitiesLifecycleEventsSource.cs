/*
 * Declares two interfaces with the same six activity lifecycle events: created, destroyed,
 * resumed, paused, started and stopped. Each event hands subscribers the Activity it concerns.
 * Being separate types, they can be implemented and injected independently.
 */
using System;
using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    public interface IActivitiesLifecycleEventsSource
    {
        event Action<Activity> ActivityCreated;

        event Action<Activity> ActivityDestroyed;

        event Action<Activity> ActivityResumed;

        event Action<Activity> ActivityPaused;

        event Action<Activity> ActivityStarted;

        event Action<Activity> ActivityStopped;
    }

    public interface IActivitiesLifecycleUIThreadEventsSource
    {
        event Action<Activity> ActivityCreated;

        event Action<Activity> ActivityDestroyed;

        event Action<Activity> ActivityResumed;

        event Action<Activity> ActivityPaused;

        event Action<Activity> ActivityStarted;

        event Action<Activity> ActivityStopped;
    }
}
