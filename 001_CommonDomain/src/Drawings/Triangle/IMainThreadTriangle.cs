/*
 * A triangle drawing defined by three points, first, second and third.
 */
namespace Common.Domain.Drawings.Triangle
{
    public interface IMainThreadTriangle : IMainThreadDrawing
    {
        IPoint FirstPoint { get; }

        IPoint SecondPoint { get; }

        IPoint ThirdPoint { get; }
    }
}
