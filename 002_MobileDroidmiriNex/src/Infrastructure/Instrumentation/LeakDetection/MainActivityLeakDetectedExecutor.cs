/*
 * Executor given to StrictMode that runs each violation callback synchronously on the thread that
 * calls Execute.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util.Concurrent;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedExecutor : Object, IExecutor
    {
        public void Execute(IRunnable command)
        {
            command.Run();
        }
    }
}
