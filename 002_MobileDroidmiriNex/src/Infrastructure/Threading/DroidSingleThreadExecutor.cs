/*
 * Treats the application's main looper as both the UI thread and the main thread. Actions are
 * posted to a Handler on that looper, and the constructing thread is registered with both thread
 * asserts.
 */
using System;

using Android.App;

using Core.Framework.Extension.Threading.Asserts;

using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class DroidSingleThreadExecutor : IUIThreadExecutor, IMainThreadExecutor
    {
        private readonly global::Android.OS.Handler _handler;

        public DroidSingleThreadExecutor()
        {
            _handler = new global::Android.OS.Handler(Application.Context.MainLooper);
            SetThreadId();
        }

        public void Execute(Action action)
        {
            _handler.Post(action);
        }

        public int? ThreadId { get; }

        private static void SetThreadId()
        {
            // Records the constructing thread's id, so the asserts match the looper thread only if
            // construction happens on that thread.
            CheckThreadStrategy checkThreadStrategy = new CheckThreadStrategy(System.Threading.Thread.CurrentThread.ManagedThreadId);

            // We set the UIThread.ThreadId and MainThread.ThreadId to the same thread
            UIThreadAssert.Initialize(checkThreadStrategy);
            MainThreadAssert.Initialize(checkThreadStrategy);
        }
    }
}
