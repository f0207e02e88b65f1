// Stand-in for androidx.lifecycle.LifecycleOwner.
using Android.Runtime;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner : IJavaObject
    {
        Lifecycle Lifecycle { get; }
    }
}
