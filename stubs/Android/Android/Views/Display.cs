// Stand-in for android.view.Display: the stand-in device's screen, in portrait until Device.Rotate turns it.
using Android.App;
using Android.Util;

namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public SurfaceOrientation Rotation => Device.Rotation;
    }
}
