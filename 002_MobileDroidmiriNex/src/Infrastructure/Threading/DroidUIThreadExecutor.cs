/*
 * Posts work to the Android UI thread and also serves as a Java Executor. Actions go into a
 * concurrent queue, and each Execute posts one shared delegate that dequeues and runs a single
 * action inside a SystemTrace measurement. Java runnables are posted directly.
 */
using System;
using System.Collections.Concurrent;

using Android.App;
using Android.OS;

using Core.Framework.Extension.Threading.Asserts;

using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class DroidUIThreadExecutor : Java.Lang.Object, IUIThreadExecutor, Java.Util.Concurrent.IExecutor
    {
        private readonly Action _executeNextActionMethod;
        private readonly ConcurrentQueue<Action> _pendingActions = new ConcurrentQueue<Action>();
        private readonly global::Android.OS.Handler _handler;

        public DroidUIThreadExecutor()
        {
            _handler = new global::Android.OS.Handler(Application.Context.MainLooper);
            SetUIThreadId();

            // Caching the delegate avoids creating a new one from the method group on every
            // Execute.
            _executeNextActionMethod = ExecuteNextAction;
        }

        public void Execute(Java.Lang.IRunnable command)
        {
            // Null runnables are dropped silently.
            if (command == null)
            {
                return;
            }

            _handler.Post(command);
        }

        public void Execute(Action action)
        {
            _pendingActions.Enqueue(action);
            // One post per enqueue keeps posts and queued actions equal in number, so each post
            // runs exactly one action in FIFO order.
            _handler.Post(_executeNextActionMethod);
        }

        public int? ThreadId
        {
            // Always null; the UI thread id is registered with UIThreadAssert instead.
            get { return null; }
        }

        private void ExecuteNextAction()
        {
            if (!_pendingActions.TryDequeue(out Action action))
            {
                return;
            }

            using (SystemTrace.Measure(nameof(DroidUIThreadExecutor), nameof(ExecuteNextAction)))
            {
                action();
            }
        }

        private static void SetUIThreadId()
        {
            UIThreadAssert.Initialize(new CheckThreadStrategy(System.Threading.Thread.CurrentThread.ManagedThreadId));
        }
    }
}
