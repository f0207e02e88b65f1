// Stand-in for the android.util.TypedValue COMPLEX_UNIT_* units.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }
}
