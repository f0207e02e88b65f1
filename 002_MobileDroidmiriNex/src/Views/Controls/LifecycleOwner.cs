/*
 * Exposes a get-only Lifecycle property as an ILifecycleOwner Java object.
 */
using AndroidX.Lifecycle;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class LifecycleOwner : Object, ILifecycleOwner
    {
        public Lifecycle Lifecycle { get; }
    }
}
