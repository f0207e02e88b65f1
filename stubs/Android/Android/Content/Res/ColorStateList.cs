// Stand-in for android.content.res.ColorStateList.

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
    }
}
