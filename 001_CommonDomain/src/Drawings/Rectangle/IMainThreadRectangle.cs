/*
 * A rectangle drawing defined by a start point and an end point.
 */
namespace Common.Domain.Drawings.Rectangle
{
    public interface IMainThreadRectangle : IMainThreadDrawing
    {
        IPoint StartPoint { get; }

        IPoint EndPoint { get; }
    }
}
