/*
 * Narrows a double to float; values beyond float range become infinity.
 */
namespace Mobile.Droid.miriNex.Extensions
{
    public static class DoubleExtensions
    {
        public static float ToFloat(this double doubleValue) => (float)doubleValue;
    }
}
