// Stand-in for android.content.res.ColorStateList: here a single colour.
using Android.Graphics;

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(int color)
        {
            DefaultColor = color;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(color.ToArgb());
    }
}
