// Stand-in for android.graphics.PorterDuffColorFilter.
namespace Android.Graphics
{
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }
}
