/*
 * Names the up and down vertical scroll directions, with explicit values 0 and 1.
 */
namespace Mobile.Droid.miriNex.Views.Controls;

public enum VerticalScrollDirection
{
    Up = 0,
    Down = 1
}
