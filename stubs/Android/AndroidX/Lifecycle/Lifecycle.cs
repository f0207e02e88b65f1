// Stand-in for androidx.lifecycle.Lifecycle.
namespace AndroidX.Lifecycle
{
    public abstract class Lifecycle : Java.Lang.Object
    {
    }
}
