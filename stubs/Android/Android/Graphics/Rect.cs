// Stand-in for android.graphics.Rect.
namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        /// <summary>
        /// Android gives an all-zero rect for a null source; here a null source throws.
        /// </summary>
        public Rect(Rect r)
        {
            Set(r.Left, r.Top, r.Right, r.Bottom);
        }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public bool IsEmpty => Left >= Right || Top >= Bottom;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);

        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }
}
