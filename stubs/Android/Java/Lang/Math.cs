// Stand-in for java.lang.Math.
namespace Java.Lang
{
    /// <summary>
    /// Only double Max and Min exist here, while java.lang.Math also has int, long and float
    /// overloads.
    /// </summary>
    public static class Math
    {
        public static double Max(double a, double b) => System.Math.Max(a, b);

        public static double Min(double a, double b) => System.Math.Min(a, b);
    }
}
