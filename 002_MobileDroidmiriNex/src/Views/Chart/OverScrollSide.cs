/*
 * Names the chart edge, left or right, on which an over-scroll happens.
 */
namespace Mobile.Droid.miriNex.Views.Chart;

public enum OverScrollSide
{
    Left,
    Right
}
