// Stand-in for android.util.DisplayMetrics: a fixed 1080x1920 screen at density 2.75 (440 dpi).
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2.75f;

        public float ScaledDensity { get; set; } = 2.75f;

        public int DensityDpi { get; set; } = 440;

        public float Xdpi { get; set; } = 440f;

        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;
    }
}
