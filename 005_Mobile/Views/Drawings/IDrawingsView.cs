using Common.Domain.Repositories.Collections;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// A view painting the drawings of a chart panel. Setting the models does not repaint; <see cref="RequestRedraw"/> does.
    /// </summary>
    public interface IDrawingsView
    {
        void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels);

        void RequestRedraw();
    }
}
