// Stand-in for android.graphics.DashPathEffect.
namespace Android.Graphics
{
    public class DashPathEffect : PathEffect
    {
        /// <summary>
        /// Android throws when intervals has fewer than two entries; this constructor accepts any
        /// array.
        /// </summary>
        public DashPathEffect(float[] intervals, float phase)
        {
            Intervals = intervals;
            Phase = phase;
        }

        public float[] Intervals { get; }

        public float Phase { get; }
    }
}
