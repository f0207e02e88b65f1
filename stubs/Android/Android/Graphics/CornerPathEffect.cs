// Stand-in for android.graphics.CornerPathEffect.
namespace Android.Graphics
{
    public class CornerPathEffect : PathEffect
    {
        public CornerPathEffect(float radius)
        {
            Radius = radius;
        }

        public float Radius { get; }
    }
}
