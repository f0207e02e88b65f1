// Stand-in for android.content.res.ColorStateList: its default colour is the one for no particular state (the last).
using Android.Graphics;

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            DefaultColor = colors.Length > 0 ? colors[colors.Length - 1] : 0;
        }

        private ColorStateList(int color)
        {
            DefaultColor = color;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(color.ToArgb());
    }
}
