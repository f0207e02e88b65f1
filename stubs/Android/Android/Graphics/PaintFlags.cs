// Stand-in for Android.Graphics.PaintFlags.
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }
}
