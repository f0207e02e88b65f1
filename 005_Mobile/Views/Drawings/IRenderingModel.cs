using Common.Domain.Drawings;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// A drawing as the drawing views paint it.
    /// </summary>
    public interface IRenderingModel
    {
        IMainThreadDrawing Drawing { get; }

        bool IsSelected { get; }
    }
}
