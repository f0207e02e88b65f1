// Stand-in for android.view.Choreographer.

namespace Android.Views
{
    public sealed class Choreographer : Java.Lang.Object
    {
    }
}
