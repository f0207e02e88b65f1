/*
 * Filter that accepts every drawing. The private constructor leaves the shared Instance as the
 * only object of this type.
 */
using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>The main panel shows every drawing.</summary>
    public sealed class AllDrawingsMatchFilter : IDrawingFilter
    {
        public static readonly AllDrawingsMatchFilter Instance = new AllDrawingsMatchFilter();

        private AllDrawingsMatchFilter()
        {
        }

        public bool IsMatch(IMainThreadDrawing drawing) => true;
    }
}
