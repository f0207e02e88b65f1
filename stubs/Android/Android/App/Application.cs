// Stand-in for android.app.Application: created by the stand-in device, which calls OnCreate.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            /// <summary>
            /// The device here never dispatches this, unlike Android, which calls it when an
            /// activity saves its state.
            /// </summary>
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }

        public static Context Context => Device.Application;

        public static System.Threading.SynchronizationContext SynchronizationContext => Device.MainSynchronizationContext;

        public virtual void OnCreate()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal void DispatchActivityCreated(Activity activity, Bundle state) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityCreated(activity, state));

        internal void DispatchActivityStarted(Activity activity) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityStarted(activity));

        internal void DispatchActivityResumed(Activity activity) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityResumed(activity));

        internal void DispatchActivityPaused(Activity activity) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityPaused(activity));

        internal void DispatchActivityStopped(Activity activity) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityStopped(activity));

        internal void DispatchActivityDestroyed(Activity activity) => Array.ForEach(_callbacks.ToArray(), c => c.OnActivityDestroyed(activity));
    }
}
