// Stand-in for android.graphics.ColorFilter.
namespace Android.Graphics
{
    public class ColorFilter : Java.Lang.Object
    {
    }
}
