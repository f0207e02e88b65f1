// Stand-in for androidx.lifecycle.ProcessLifecycleOwner.

namespace AndroidX.Lifecycle
{
    public sealed class ProcessLifecycleOwner : Java.Lang.Object
    {
    }
}
