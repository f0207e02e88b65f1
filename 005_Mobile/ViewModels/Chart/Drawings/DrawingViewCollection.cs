/*
 * Passes each call on to every non-null view given, in the order given, so a panel's drawings and
 * their anchors get the same rendering models and redraw together.
 */
using Common.Domain.Repositories.Collections;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Several drawing views of one panel (the drawings and their anchors) fed as one.
    /// </summary>
    public sealed class DrawingViewCollection : IDrawingsView
    {
        private readonly IDrawingsView[] _views;

        /// <summary>
        /// The array is stored as passed. With no views, both calls do nothing.
        /// </summary>
        public DrawingViewCollection(params IDrawingsView[] views)
        {
            _views = views;
        }

        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            foreach (var view in _views)
            {
                // Null entries are skipped rather than throwing.
                view?.SetRenderingModels(renderingModels);
            }
        }

        public void RequestRedraw()
        {
            foreach (var view in _views)
            {
                view?.RequestRedraw();
            }
        }
    }
}
