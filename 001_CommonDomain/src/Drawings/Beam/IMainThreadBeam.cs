namespace Common.Domain.Drawings.Beam
{
    /// <summary>
    /// A drawing between two points: trend line, ray or arrow line.
    /// </summary>
    public interface IMainThreadBeam : IMainThreadDrawing
    {
        IPoint StartPoint { get; }

        IPoint EndPoint { get; }
    }
}
