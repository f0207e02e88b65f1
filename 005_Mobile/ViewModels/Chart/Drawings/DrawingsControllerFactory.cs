using Common.Domain.Drawings;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(typeof(IDrawingsControllerFactory))]
    public sealed class DrawingsControllerFactory : IDrawingsControllerFactory
    {
        public IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
                                          IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter)
        {
            return new DrawingsController(drawingsView, gridArea, panelContext, drawingRepository, filter);
        }
    }
}
