using System.Collections.Generic;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Highlights on the price and time axes the range the selected drawing covers.
    /// </summary>
    public interface IAxisAuraRenderer
    {
        void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args);
    }
}
