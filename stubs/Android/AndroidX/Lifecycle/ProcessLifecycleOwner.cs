// Stand-in for androidx.lifecycle.ProcessLifecycleOwner: the lifecycle of the whole app process.
namespace AndroidX.Lifecycle
{
    public sealed class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
    {
        public Lifecycle Lifecycle { get; }

        public ProcessLifecycleOwner()
        {
            Lifecycle = new LifecycleRegistry(this);
        }
    }
}
