// Stand-in for android.view.Display: the stand-in device's screen, in portrait.
using Android.App;
using Android.Util;

namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            var metrics = Device.Resources.DisplayMetrics;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
            outMetrics.Density = metrics.Density;
            outMetrics.DensityDpi = metrics.DensityDpi;
        }
    }
}
