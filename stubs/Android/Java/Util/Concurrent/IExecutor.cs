// Stand-in for java.util.concurrent.Executor.
using Android.Runtime;

namespace Java.Util.Concurrent
{
    public interface IExecutor : IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }
}
