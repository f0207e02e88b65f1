/*
 * Adapts a .NET Action to the Choreographer frame callback interface, running it on DoFrame and
 * ignoring the frame time.
 */
using System;

using Android.Views;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class RelayFrameCallback : Java.Lang.Object, Android.Views.Choreographer.IFrameCallback
    {
        private readonly Action _action;

        public RelayFrameCallback(Action action)
        {
            _action = action;
        }

        public void DoFrame(long frameTimeNanos)
        {
            _action();
        }
    }
}
