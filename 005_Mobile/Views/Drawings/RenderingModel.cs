/*
 * Wraps a drawing for rendering and reports whether any of its shapes is selected.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Selection;

namespace Mobile.Views.Drawings
{
    public sealed class RenderingModel : IRenderingModel
    {
        public RenderingModel(IMainThreadDrawing drawing)
        {
            Drawing = drawing;
        }

        public IMainThreadDrawing Drawing { get; }

        /// <summary>
        /// Both null and SelectedShape.Nothing count as no selection.
        /// </summary>
        public bool IsSelected => Drawing.SelectedShape != null && Drawing.SelectedShape != SelectedShape.Nothing;
    }
}
