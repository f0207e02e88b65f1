/*
 * Builds a drawings controller for one panel from its view, grid area, context, drawing repository
 * and filter; the result must be disposed.
 */
using Common.Domain.Drawings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingsControllerFactory
    {
        IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
                                   IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter);
    }
}
