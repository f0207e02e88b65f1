// Stand-in for android.graphics.drawable.NinePatchDrawable.
namespace Android.Graphics.Drawables
{
    public class NinePatchDrawable : Drawable
    {
    }
}
