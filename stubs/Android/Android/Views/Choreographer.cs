// Stand-in for android.view.Choreographer: frame callbacks run from the main looper every 16 ms.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.Views
{
    public sealed class Choreographer : Java.Lang.Object
    {
        private static readonly Choreographer _instance = new Choreographer();
        private readonly List<IFrameCallback> _callbacks = new List<IFrameCallback>();
        private bool _scheduled;

        private Choreographer()
        {
        }

        public interface IFrameCallback : IJavaObject
        {
            void DoFrame(long frameTimeNanos);
        }

        public static Choreographer Instance => _instance;

        public void PostFrameCallback(IFrameCallback callback)
        {
            _callbacks.Add(callback);
            if (!_scheduled)
            {
                _scheduled = true;
                Device.MainHandler.PostDelayed(DoFrame, 16);
            }
        }

        public void RemoveFrameCallback(IFrameCallback callback) => _callbacks.Remove(callback);

        private void DoFrame()
        {
            _scheduled = false;
            var callbacks = _callbacks.ToArray();
            _callbacks.Clear();
            // The millisecond tick count is scaled to nanoseconds, so frame times step in whole
            // milliseconds, unlike Android's nanosecond clock.
            var frameTimeNanos = System.Environment.TickCount64 * 1000000;
            foreach (var callback in callbacks)
            {
                callback.DoFrame(frameTimeNanos);
            }
        }
    }
}
