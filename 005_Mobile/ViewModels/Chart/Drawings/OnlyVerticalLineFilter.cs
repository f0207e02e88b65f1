using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>Indicator panels have their own prices, so of the drawings they show only vertical lines.</summary>
    public sealed class OnlyVerticalLineFilter : IDrawingFilter
    {
        public static readonly OnlyVerticalLineFilter Instance = new OnlyVerticalLineFilter();

        private OnlyVerticalLineFilter()
        {
        }

        public bool IsMatch(IMainThreadDrawing drawing) => drawing.DrawingType == DrawingType.VerticalLine;
    }
}
