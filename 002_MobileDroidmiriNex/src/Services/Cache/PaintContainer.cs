using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Services.Cache
{
    /// <summary>
    /// Holds a paint key that several drawn items share, so one SetPaintKey restyles them all.
    /// </summary>
    public class PaintContainer
    {
        public bool HasPaintKey { get; private set; }

        public PaintKey PaintKey { get; private set; }

        public Paint Paint => HasPaintKey ? PaintCache.Instance.GetImmutablePaint(PaintKey) : null;

        public void SetPaintKey(PaintKey paintKey)
        {
            PaintKey = paintKey;
            HasPaintKey = true;
        }
    }
}
