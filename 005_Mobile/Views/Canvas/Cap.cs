/*
 * Line-end styles for stroked paints, held in PaintKey.Cap.
 */
namespace Mobile.Views.Canvas
{
    public enum Cap
    {
        Butt,
        Round
    }
}
