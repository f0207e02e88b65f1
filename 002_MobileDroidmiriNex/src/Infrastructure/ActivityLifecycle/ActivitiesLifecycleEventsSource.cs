/*
 * Turns Android's application-wide activity lifecycle callbacks into .NET events that other code
 * can subscribe to. Each callback logs the activity type, raises the matching UI-thread event
 * directly, and then raises the matching main-thread event through the injected main-thread
 * dispatcher. The instance registers itself with the application when it is constructed and
 * unregisters when it is disposed. Between those two points every created, started, resumed,
 * paused, stopped and destroyed activity reaches both groups of subscribers.
 */
using System;
using Android.App;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// Both event interfaces are implemented explicitly, and each has its own set of private
    /// backing events. A handler added through IActivitiesLifecycleEventsSource therefore never
    /// sees the UI-thread raise, and a handler added through
    /// IActivitiesLifecycleUIThreadEventsSource never sees the dispatched raise.
    /// </summary>
    public class ActivitiesLifecycleEventsSource : Java.Lang.Object, Application.IActivityLifecycleCallbacks,
        IActivitiesLifecycleEventsSource,
        IActivitiesLifecycleUIThreadEventsSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ActivitiesLifecycleEventsSource");

        private readonly IDroidApplication _droidApplication;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ActivitiesLifecycleEventsSource(IDroidApplication droidApplication,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _droidApplication = droidApplication;
            _mainThreadDispatcher = mainThreadDispatcher;
            // Registration happens inside the constructor, so callbacks can arrive as soon as
            // construction ends. It lasts until Dispose(true) unregisters this same instance.
            _droidApplication.RegisterActivityLifecycleCallbacks(this);
        }

        #region From IActivitiesLifecycleEventsSource

        /// <summary>
        /// This backing field stores subscribers of the dispatcher-based interface. Callbacks never
        /// invoke it directly; they always pass it through RaiseInMainThread with
        /// _mainThreadDispatcher.
        /// </summary>
        private event Action<Activity> ActivityCreatedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityCreated
        {
            add => ActivityCreatedInMainThread += value;
            remove => ActivityCreatedInMainThread -= value;
        }

        private event Action<Activity> ActivityDestroyedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityDestroyed
        {
            add => ActivityDestroyedInMainThread += value;
            remove => ActivityDestroyedInMainThread -= value;
        }

        private event Action<Activity> ActivityStartedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStarted
        {
            add => ActivityStartedInMainThread += value;
            remove => ActivityStartedInMainThread -= value;
        }

        private event Action<Activity> ActivityStoppedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStopped
        {
            add => ActivityStoppedInMainThread += value;
            remove => ActivityStoppedInMainThread -= value;
        }

        private event Action<Activity> ActivityResumedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityResumed
        {
            add => ActivityResumedInMainThread += value;
            remove => ActivityResumedInMainThread -= value;
        }

        private event Action<Activity> ActivityPausedInMainThread;
        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityPaused
        {
            add => ActivityPausedInMainThread += value;
            remove => ActivityPausedInMainThread -= value;
        }

        #endregion
        
        #region From IActivitiesLifecycleUIThreadEventsSource

        /// <summary>
        /// This backing field stores subscribers of the UI-thread interface. Each callback invokes
        /// it with Raise on the callback's own thread, without going through the dispatcher.
        /// </summary>
        private event Action<Activity> ActivityCreatedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityCreated
        {
            add => ActivityCreatedInUiThread += value;
            remove => ActivityCreatedInUiThread -= value;
        }

        private event Action<Activity> ActivityDestroyedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityDestroyed
        {
            add => ActivityDestroyedInUiThread += value;
            remove => ActivityDestroyedInUiThread -= value;
        }

        private event Action<Activity> ActivityResumedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityResumed
        {
            add => ActivityResumedInUiThread += value;
            remove => ActivityResumedInUiThread -= value;
        }

        private event Action<Activity> ActivityPausedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityPaused
        {
            add => ActivityPausedInUiThread += value;
            remove => ActivityPausedInUiThread -= value;
        }

        private event Action<Activity> ActivityStartedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStarted
        {
            add => ActivityStartedInUiThread += value;
            remove => ActivityStartedInUiThread -= value;
        }

        private event Action<Activity> ActivityStoppedInUiThread;
        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStopped
        {
            add => ActivityStoppedInUiThread += value;
            remove => ActivityStoppedInUiThread -= value;
        }
        #endregion

        /// <summary>
        /// Only this callback is public; the other callbacks are explicit interface members. Every
        /// callback runs the same steps in the same order: log the activity type name, raise the
        /// UI-thread event, then await the main-thread raise. Because the method is async void,
        /// control goes back to Android at the await if that raise has not finished. Main-thread
        /// subscribers can therefore run after Android has moved on to later lifecycle steps.
        /// </summary>
        public async void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            _logger.Info($"ActivityCreated {activity.GetType().Name}");

            // UI-thread subscribers always run before the dispatched main-thread raise starts, so
            // they see each lifecycle step first.
            ActivityCreatedInUiThread.Raise(activity);

            await ActivityCreatedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        /// <summary>
        /// This follows the same log, UI raise, then dispatched raise sequence as
        /// OnActivityCreated. The remaining lifecycle callbacks below do the same.
        /// </summary>
        async void Application.IActivityLifecycleCallbacks.OnActivityDestroyed(Activity activity)
        {
            _logger.Info($"ActivityDestroyed {activity.GetType().Name}");

            ActivityDestroyedInUiThread.Raise(activity);

            await ActivityDestroyedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity)
        {
            _logger.Info($"ActivityPaused {activity.GetType().Name}");

            ActivityPausedInUiThread.Raise(activity);

            await ActivityPausedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity)
        {
            _logger.Info($"ActivityResumed {activity.GetType().Name}");

            ActivityResumedInUiThread.Raise(activity);

            await ActivityResumedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityStarted(Activity activity)
        {
            _logger.Info($"ActivityStarted {activity.GetType().Name}");

            ActivityStartedInUiThread.Raise(activity);

            await ActivityStartedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        async void Application.IActivityLifecycleCallbacks.OnActivityStopped(Activity activity)
        {
            _logger.Info($"ActivityStopped {activity.GetType().Name}");

            ActivityStoppedInUiThread.Raise(activity);

            await ActivityStoppedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
        }

        /// <summary>
        /// No event exists for saving instance state, so this callback raises nothing to either
        /// group of subscribers.
        /// </summary>
        void Application.IActivityLifecycleCallbacks.OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            // no-op
        }

        /// <summary>
        /// Unregistering happens only on the disposing path. When disposing is false, only the base
        /// Java object cleanup runs and the application keeps its reference to this callback.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _droidApplication.UnregisterActivityLifecycleCallbacks(this);
            }

            base.Dispose(disposing);
        }
    }
}
