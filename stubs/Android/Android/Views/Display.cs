// Stand-in for android.view.Display.

namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
    }
}
