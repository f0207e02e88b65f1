// Stand-in for the synchronization context Xamarin.Android puts on the main thread.
using System.Threading;

namespace Android.OS
{
    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Handler _handler;

        public LooperSynchronizationContext(Looper looper)
        {
            _handler = new Handler(looper);
        }

        public override void Post(SendOrPostCallback d, object state) => _handler.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                d(state);
                return;
            }

            using var done = new ManualResetEventSlim();
            _handler.Post(() =>
            {
                try
                {
                    d(state);
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
