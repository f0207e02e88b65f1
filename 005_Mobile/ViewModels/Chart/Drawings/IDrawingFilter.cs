using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Which drawings a chart panel shows.
    /// </summary>
    public interface IDrawingFilter
    {
        bool IsMatch(IMainThreadDrawing drawing);
    }
}
