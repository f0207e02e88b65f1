/*
 * Moving average kinds: simple, exponential, weighted, triangular and Hull.
 */
namespace Common.Indicators.Internals
{
    public enum MovingAverageType
    {
        Simple,
        Exponential,
        Weighted,
        Triangular,
        Hull
    }
}
