// Stand-in for android.util.TypedValue.
namespace Android.Util
{
    public class TypedValue : Java.Lang.Object
    {
        public const int TypeReference = 1;
        public const int TypeString = 3;
        public const int TypeFloat = 4;
        public int Type { get; set; }

        public int Data { get; set; }

        public int ResourceId { get; set; }

        public Java.Lang.ICharSequence String { get; set; }

        public float Float { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            // Null metrics fall back to default ones here, whereas Android throws for any unit
            // other than pixels.
            metrics ??= new DisplayMetrics();
            return unit switch
            {
                ComplexUnitType.Dip => value * metrics.Density,
                ComplexUnitType.Sp => value * metrics.ScaledDensity,
                ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
                ComplexUnitType.In => value * metrics.Xdpi,
                ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
                _ => value,
            };
        }
    }
}
