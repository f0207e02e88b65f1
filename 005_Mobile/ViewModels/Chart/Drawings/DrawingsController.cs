using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Feeds a panel's drawing views with the drawings of the chart's symbol that pass the panel's filter, and
    /// repaints them whenever a drawing is added, removed, moved, restyled or (de)selected. A drawing put on the chart at
    /// once (from the tools, with no points yet) is placed in the middle of what the panel shows.
    /// </summary>
    public sealed class DrawingsController : IDrawingsController
    {
        private readonly IDrawingsView _view;
        private readonly IPanelContext _panelContext;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IDrawingFilter _filter;
        private readonly IViewWithSize _gridArea;
        private readonly RepositoryItemsCollection<IRenderingModel> _renderingModels = new RepositoryItemsCollection<IRenderingModel>();
        private readonly List<IMainThreadDrawing> _subscribed = new List<IMainThreadDrawing>();

        public DrawingsController(IDrawingsView view, IViewWithSize gridArea, IPanelContext panelContext, IMainThreadDrawingRepository repository,
                                  IDrawingFilter filter)
        {
            _gridArea = gridArea;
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
                    if (!(drawing is IMainThreadDrawingPrototype))
                    {
                        Place(drawing);
                    }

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

        /// <summary>
        /// Gives the points not placed yet a place in the visible area: a horizontal line its middle price, a vertical line its
        /// middle time, the points of the other drawings spread from its lower left third to its upper right third.
        /// </summary>
        private void Place(IMainThreadDrawing drawing)
        {
            var chartContext = _panelContext.ChartContext;
            var yTransformation = _panelContext.YTransformation;
            var xTransformation = chartContext.DateTimeTransformation;
            if (yTransformation == null || xTransformation == null || _gridArea == null || _gridArea.Width <= 0 || _gridArea.Height <= 0)
            {
                return;
            }

            double Price(double share) => yTransformation.GetPriceByPixel(_gridArea.Height * share);
            DateTime Time(double share) => chartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(
                (int)Math.Round(chartContext.DateTimeTransformationCalculator.GetIndexByPixel(xTransformation, _gridArea.Width * share)));

            bool placed = false;
            switch (drawing)
            {
                case IHorizontalLine line when line.Price == null:
                    line.Price = Price(0.5);
                    placed = true;
                    break;
                case IVerticalLine line when line.DateTime == null:
                    line.DateTime = Time(0.5);
                    placed = true;
                    break;
                default:
                    IPoint[] points = DrawingPoints.GetPoints(drawing);
                    for (int i = 0; i < points.Length; i++)
                    {
                        if (points[i] != null && (points[i].Price == null || points[i].DateTime == null))
                        {
                            points[i].DateTime = Time(1.0 / 3 + i / 3.0 / Math.Max(points.Length - 1, 1));
                            points[i].Price = Price(i % 2 == 0 ? 2.0 / 3 : 1.0 / 3);
                            placed = true;
                        }
                    }

                    break;
            }

            if (placed)
            {
                drawing.RaisePointsUpdatedFromMainThread();
            }
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing)
        {
            _view.RequestRedraw();
        }
    }
}
