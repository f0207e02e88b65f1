// Stand-in for androidx.lifecycle.LifecycleRegistry.
namespace AndroidX.Lifecycle
{
    /// <summary>
    /// Keeps only its owner, with none of the library's lifecycle state or observers.
    /// </summary>
    public class LifecycleRegistry : Lifecycle
    {
        public LifecycleRegistry(ILifecycleOwner provider)
        {
            Owner = provider;
        }

        internal ILifecycleOwner Owner { get; }
    }
}
