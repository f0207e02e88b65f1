/*
 * Creates one DrawingsController per chart panel, exported as IDrawingsControllerFactory. The
 * container supplies the tap recognizer factory and the main-thread dispatcher once. Each Create
 * call adds the panel's own view, grid area, context, repository and filter.
 */
using Common.Domain.Drawings;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(typeof(IDrawingsControllerFactory))]
    public sealed class DrawingsControllerFactory : IDrawingsControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _tapRecognizerFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public DrawingsControllerFactory(ISingleTapGestureRecognizerFactory tapRecognizerFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _tapRecognizerFactory = tapRecognizerFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public IDrawingsController Create(IDrawingsView drawingsView, IViewWithSize gridArea, IPanelContext panelContext,
                                          IMainThreadDrawingRepository drawingRepository, IDrawingFilter filter)
        {
            // The returned controller must be disposed to detach its handlers; a null repository
            // gives a controller that shows no drawings.
            return new DrawingsController(drawingsView, gridArea, panelContext, drawingRepository, filter, _tapRecognizerFactory, _mainThreadDispatcher);
        }
    }
}
