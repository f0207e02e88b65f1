/*
 * Holds the state that one chart's panels share, with the view port and the date/time
 * transformation as its core. Update moves the view port and then rebuilds the date/time
 * transformation from the same position, bar count and zoom before telling the listeners, so both
 * describe the same view when listeners run. Changing the zoom goes through Update as well,
 * keeping the left-edge bar in place.
 */
using Common.Domain.Drawings;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Keeps the view port and the date/time transformation in step with the zoom, position, width and bar count.
    /// </summary>
    public sealed class ChartContext : IChartContext
    {
        private readonly ViewPort.ViewPort _viewPort;
        private IZoomParameters _zoomParameters;

        public ChartContext(IZoomParameters zoomParameters,
                            IUIThreadReadOnlyDataManager uiThreadDataManager,
                            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
                            ChartSize chartSize = ChartSize.Normal)
        {
            UIThreadDataManager = uiThreadDataManager;
            ChartSize = chartSize;
            _zoomParameters = zoomParameters;
            _viewPort = new ViewPort.ViewPort(zoomParameters);
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
            DateTimeTransformationChangedEvent = new ListenerEvent<IDateTimeTransformationChangedListener>(l => l.OnDateTimeTransformationChanged());
            // Until the first Update the transformation starts at the default position with no
            // bars.
            DateTimeTransformation = new DateTimeTransformation(default, 0, zoomParameters);
        }

        public IViewPort ViewPort => _viewPort;

        public IDateTimeTransformation DateTimeTransformation { get; private set; }

        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        public ListenerEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent { get; }

        public ChartModeValueSource Mode { get; } = new ChartModeValueSource();

        public FlingEffect FlingEffect { get; } = new FlingEffect();

        public ScrollState ScrollState { get; } = new ScrollState();

        public ChartSize ChartSize { get; }

        public CrosshairToolModel CrosshairToolModel { get; } = new CrosshairToolModel();

        public DrawingSelection DrawingSelection { get; } = new DrawingSelection();

        public IUIThreadReadOnlyDataManager UIThreadDataManager { get; }

        public string SymbolName { get; set; }

        public IMainThreadDrawingRepository UIThreadDrawingRepository { get; set; }

        public double Width => _viewPort.Width;

        public int RecordCount => _viewPort.RecordCount;

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                // A null zoom or the same instance changes nothing. An equal but separate instance
                // still recomputes.
                if (value == null || ReferenceEquals(value, _zoomParameters))
                {
                    return;
                }

                // The bar at the left edge stays in place while the bars get wider or narrower.
                var position = _viewPort.XCoordinate.Index + _viewPort.XCoordinate.Offset / _zoomParameters.BarDistance;
                // For example, index 20 with a 5 px offset at a bar distance of 10 gives position
                // 20.5. With a new distance of 14 the left edge goes to 287 px, which is bar 20.5
                // again.
                _zoomParameters = value;
                // Width and bar count stay as they are; only the position and the zoom change.
                Update(ChartXCoordinate.FromAbsolutePixel(position * value.BarDistance, value), _viewPort.Width, _viewPort.RecordCount);
            }
        }

        public void Update(ChartXCoordinate xCoordinate, double width, int recordCount)
        {
            // The view port is updated before the transformation is rebuilt and the event raised,
            // so listeners see both at the new position.
            _viewPort.Update(xCoordinate, width, recordCount, _zoomParameters);
            DateTimeTransformation = new DateTimeTransformation(xCoordinate, recordCount, _zoomParameters);
            DateTimeTransformationChangedEvent.Raise();
        }
    }
}
