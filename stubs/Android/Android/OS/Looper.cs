// Stand-in for android.os.Looper: a queue of timed work run in order on one thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper _current;

        private static Looper _main;

        private readonly object _lock = new object();
        private readonly List<Message> _queue = new List<Message>();
        private long _sequence;
        private bool _quit;
        private bool _busy;

        private Looper()
        {
            Thread = Java.Lang.Thread.CurrentThread();
            ManagedThread = System.Threading.Thread.CurrentThread;
        }

        public static Looper MainLooper => _main;

        internal static SynchronizationContext MainSynchronizationContext { get; private set; }

        public Java.Lang.Thread Thread { get; }

        internal System.Threading.Thread ManagedThread { get; }

        public bool IsCurrentThread => System.Threading.Thread.CurrentThread == ManagedThread;

        public static Looper MyLooper() => _current;

        public static void Prepare()
        {
            // A second Prepare on the same thread keeps the existing looper here, whereas Android
            // throws a RuntimeException.
            _current ??= new Looper();
        }

        public static void PrepareMainLooper()
        {
            Prepare();
            _main = _current;
            MainSynchronizationContext = new LooperSynchronizationContext(_current);
            SynchronizationContext.SetSynchronizationContext(MainSynchronizationContext);
        }

        public static void Loop()
        {
            // Android throws a RuntimeException in this case, not InvalidOperationException.
            var looper = _current ?? throw new InvalidOperationException("No Looper; Looper.Prepare() wasn't called on this thread.");
            while (looper.RunNext(Timeout.Infinite))
            {
            }
        }

        /// <summary>
        /// Android's QuitSafely still runs the messages already due before stopping; here it acts
        /// exactly as Quit.
        /// </summary>
        public void QuitSafely() => Quit();

        public void Quit()
        {
            lock (_lock)
            {
                _quit = true;
                Monitor.PulseAll(_lock);
            }
        }

        internal void Enqueue(Message message, long delayMillis)
        {
            lock (_lock)
            {
                message.Due = System.Environment.TickCount64 + Math.Max(0, delayMillis);
                message.Sequence = ++_sequence;
                var index = _queue.FindIndex(m => m.Due > message.Due);
                _queue.Insert(index < 0 ? _queue.Count : index, message);
                Monitor.PulseAll(_lock);
            }
        }

        internal void Remove(Predicate<Message> match)
        {
            lock (_lock)
            {
                _queue.RemoveAll(match);
            }
        }

        internal bool IsIdle(long withinMillis)
        {
            lock (_lock)
            {
                return !_busy && (_queue.Count == 0 || _queue[0].Due > System.Environment.TickCount64 + withinMillis);
            }
        }

        internal bool RunNext(int timeoutMillis)
        {
            Message next;
            lock (_lock)
            {
                var deadline = timeoutMillis == Timeout.Infinite ? long.MaxValue : System.Environment.TickCount64 + timeoutMillis;
                while (true)
                {
                    if (_quit)
                    {
                        return false;
                    }

                    var now = System.Environment.TickCount64;
                    if (_queue.Count > 0 && _queue[0].Due <= now)
                    {
                        next = _queue[0];
                        _queue.RemoveAt(0);
                        _busy = true;
                        break;
                    }

                    if (now >= deadline)
                    {
                        return true;
                    }

                    var wait = Math.Min(deadline, _queue.Count > 0 ? _queue[0].Due : long.MaxValue) - now;
                    Monitor.Wait(_lock, (int)Math.Min(wait, int.MaxValue));
                }
            }

            try
            {
                next.Target.DispatchMessage(next);
            }
            catch (Exception e)
            {
                Android.Runtime.AndroidEnvironment.RaiseUnhandled(e);
            }
            finally
            {
                lock (_lock)
                {
                    _busy = false;
                }
            }

            return true;
        }
    }
}
