/*
 * Gesture thresholds in dp for chart scaling and flings, plus limits on the fling animation time.
 */
namespace Mobile.Droid.miriNex.Views.Chart;

public static class DroidChartConstants
{
    public const float MinDpDifferenceForScale = 100;
    public const int MinXDpDifferenceForFling = 80;
    public const int MinXDpVelocityForFling = 300;

    public const int MaxFlingAnimationTimeMilliseconds = 1000;
    public const int FlingVelocityDpForMaxFlingAnimationTime = 500;
}
