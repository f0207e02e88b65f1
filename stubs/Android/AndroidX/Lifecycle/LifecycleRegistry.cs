// Stand-in for androidx.lifecycle.LifecycleRegistry.

namespace AndroidX.Lifecycle
{
    public class LifecycleRegistry : Lifecycle
    {
    }
}
