/*
 * SynchronizationContext that routes callbacks to an Android Handler, so awaits captured under it
 * resume on that handler's looper thread.
 */
using System;
using System.Threading;

using Android.OS;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class HandlerSynchronizationContext : SynchronizationContext
    {
        private readonly Handler _handler;

        public HandlerSynchronizationContext(Handler handler)
        {
            _handler = handler;
        }

        public override SynchronizationContext CreateCopy()
        {
            // Every copy shares the same Handler and therefore the same thread.
            return new HandlerSynchronizationContext(_handler);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            // The callback and its state are captured in a closure that runs when the looper
            // reaches the message.
            _handler.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            _handler.Post(() => d(state));
        }

        public override int Wait(IntPtr[] waitHandles, bool waitAll, int millisecondsTimeout)
        {
            return base.Wait(waitHandles, waitAll, millisecondsTimeout);
        }
    }
}
