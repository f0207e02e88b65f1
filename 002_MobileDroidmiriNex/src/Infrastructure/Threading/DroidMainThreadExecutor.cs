/*
 * Runs actions on a dedicated thread named Main Thread that has its own Android Looper. The
 * constructor starts the thread. Actions sent before the looper is ready are queued and posted in
 * order once Loop has built the Handler. Loop also installs a Handler-based synchronization
 * context and registers the thread for main-thread asserts. Dispose waits for startup to finish
 * and then quits the looper.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Android.OS;

using Core.Framework.Extension.Threading.Asserts;

using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class DroidMainThreadExecutor : IMainThreadExecutor, IDisposable
    {
        private readonly Queue<Action> _pendingActions = new Queue<Action>();
        private readonly ManualResetEvent _startedEvent = new ManualResetEvent(false);

        private readonly object _syncObject = new object();
        private Handler _handler;
        private Looper _looper;

        /// <summary>
        /// Marks the switch from queuing to direct posting; it is read and written only under
        /// _syncObject.
        /// </summary>
        private bool _started;
        private Thread _thread;

        public DroidMainThreadExecutor()
        {
            Start();
        }

        public void Execute(Action action)
        {
            lock (_syncObject)
            {
                if (_started)
                {
                    _handler.Post(action);
                    return;
                }
                
                _pendingActions.Enqueue(action);
            }
        }

        public int? ThreadId { get; private set; }

        private void Start()
        {
            _thread = new Thread(Loop) {Name = "Main Thread"};

            // ThreadId is known before the thread runs, because ManagedThreadId is assigned when
            // the Thread object is created.
            ThreadId = _thread.ManagedThreadId;

            _thread.Start();
        }

        private void Loop()
        {
            InitializeMainThreadAssert();
            
            Looper.Prepare();
            
            _looper = Looper.MyLooper();
            _handler = new Handler(_looper);
            
            SynchronizationContext.SetSynchronizationContext(new HandlerSynchronizationContext(_handler));

            // Draining under the lock means no Execute call can post ahead of actions that were
            // queued earlier.
            lock (_syncObject)
            {
                _started = true;

                while (_pendingActions.Count > 0)
                {
                    Action pendingAction = _pendingActions.Dequeue();
                    _handler.Post(pendingAction);
                }
            }

            // Signalled only after _handler and _looper exist, which Stop relies on before using
            // them.
            _startedEvent.Set();

            Looper.Loop();
        }

        private static void InitializeMainThreadAssert()
        {
            MainThreadAssert.Initialize(new CheckThreadStrategy(System.Threading.Thread.CurrentThread.ManagedThreadId));
        }
 
        private void Stop()
        {
            _startedEvent.WaitOneWithLog("Wait for Loop started");

            lock (_syncObject)
            {
                _started = false;
            }

            // QuitSafely lets messages that are already due run, then ends Looper.Loop and with it
            // the thread.
            _looper.QuitSafely();
            _handler.Dispose();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
