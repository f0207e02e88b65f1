using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Feeds a panel's drawing views with the drawings of the chart's symbol that pass the panel's filter, and
    /// repaints them whenever a drawing is added, removed, moved, restyled or (de)selected.
    /// </summary>
    public sealed class DrawingsController : IDrawingsController
    {
        private readonly IDrawingsView _view;
        private readonly IPanelContext _panelContext;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IDrawingFilter _filter;
        private readonly RepositoryItemsCollection<IRenderingModel> _renderingModels = new RepositoryItemsCollection<IRenderingModel>();
        private readonly List<IMainThreadDrawing> _subscribed = new List<IMainThreadDrawing>();

        public DrawingsController(IDrawingsView view, IPanelContext panelContext, IMainThreadDrawingRepository repository, IDrawingFilter filter)
        {
            _view = view;
            _panelContext = panelContext;
            _repository = repository;
            _filter = filter;
            _view.SetRenderingModels(_renderingModels);
            if (_repository != null)
            {
                _repository.Items.Changed += Rebuild;
                Rebuild();
            }
        }

        public void Dispose()
        {
            if (_repository != null)
            {
                _repository.Items.Changed -= Rebuild;
            }

            Unsubscribe();
            _renderingModels.Clear();
        }

        private void Rebuild()
        {
            Unsubscribe();
            _renderingModels.Clear();
            string symbolName = _panelContext.ChartContext.SymbolName;
            foreach (var drawing in _repository.Items.ToArray())
            {
                if ((symbolName == null || drawing.SymbolName == symbolName) && _filter.IsMatch(drawing))
                {
                    drawing.PointsUpdatedFromMainThread += OnDrawingChanged;
                    drawing.PointsUpdatedFromUiThread += OnDrawingChanged;
                    drawing.SettingsChanged += OnDrawingChanged;
                    drawing.SelectedShapeChangedFromMainThread += OnDrawingChanged;
                    drawing.SelectedShapeUpdatedFromUiThread += OnDrawingChanged;
                    _subscribed.Add(drawing);
                    _renderingModels.Add(new RenderingModel(drawing));
                }
            }

            _view.RequestRedraw();
        }

        private void Unsubscribe()
        {
            foreach (var drawing in _subscribed)
            {
                drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
                drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
                drawing.SettingsChanged -= OnDrawingChanged;
                drawing.SelectedShapeChangedFromMainThread -= OnDrawingChanged;
                drawing.SelectedShapeUpdatedFromUiThread -= OnDrawingChanged;
            }

            _subscribed.Clear();
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing)
        {
            _view.RequestRedraw();
        }
    }
}
