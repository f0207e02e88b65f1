/*
 * Ways a paint can apply its colour, held in PaintKey.FillType.
 */
namespace Mobile.Views.Canvas
{
    public enum FillType
    {
        Fill,
        Stroke,
        StrokeAndFill,
        FillAndStroke,
        SolidForeground,
        Image,
        Interpolation
    }
}
