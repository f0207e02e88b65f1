/*
 * Runs an action on the next display frame through the calling thread's Android Choreographer, and
 * removes the pending callback if the token is cancelled first.
 */
using System;
using System.Threading;

using Android.Views;

using Core.Framework.Extension.Exceptions;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class Choreographer : IChoreographer
    {
        public void Schedule(Action action, CancellationToken cancellationToken)
        {
            Android.Views.Choreographer choreographerInstance = Android.Views.Choreographer.Instance;

            RelayFrameCallback frameCallback = new RelayFrameCallback(action);
            choreographerInstance.NotNull().PostFrameCallback(frameCallback);
            // Cancelling after the frame has fired does not undo the action that already ran.
            cancellationToken.Register(() => choreographerInstance.NotNull().RemoveFrameCallback(frameCallback));
        }
    }
}
