using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// Receives where its view is drawn.
    /// </summary>
    public interface IBoundsViewModel
    {
        Bounds Bounds { get; set; }
    }
}
