/*
 * Contract for drawing a set of rendering models in one pass.
 */
using System.Collections.Generic;

namespace Mobile.Views.Drawings
{
    public interface IDrawingRenderer
    {
        void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args);
    }
}
