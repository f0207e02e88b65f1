/*
 * Every kind of chart drawing; factories pick memento, drawing and prototype classes by it.
 */
namespace Common.Domain.Drawings
{
    public enum DrawingType
    {
        HorizontalLine,
        VerticalLine,
        TrendLine,
        Ray,
        ArrowLine,
        FibonacciRetracement,
        Rectangle,
        Triangle,
        EquidistantPriceChannel
    }
}
