/*
 * Immutable bundle handed by ref to ITrendBarsDrawer.Draw, so one frame's view port, transforms,
 * data and canvas travel as a single value without the struct being copied at each call.
 */
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    /// <summary>
    /// Everything one frame of bars is drawn from.
    /// </summary>
    public readonly struct DrawingArgs
    {
        public DrawingArgs(IViewPort viewPort,
                           IZoomParameters zoomParameters,
                           IUIThreadReadOnlyDataManager dataManager,
                           IDateTimeTransformation dateTimeTransformation,
                           IYTransformation yTransformation,
                           bool isInFlingMode,
                           IPixelCanvas canvas,
                           IDateTimeTransformationCalculator dateTimeTransformationCalculator)
        {
            ViewPort = viewPort;
            ZoomParameters = zoomParameters;
            DataManager = dataManager;
            DateTimeTransformation = dateTimeTransformation;
            YTransformation = yTransformation;
            IsInFlingMode = isInFlingMode;
            Canvas = canvas;
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
        }

        /// <summary>
        /// TrendBarsDrawer reads XCoordinate.Index and MaxVisibleIndex from this to pick the range
        /// of bars to draw.
        /// </summary>
        public IViewPort ViewPort { get; }

        public IZoomParameters ZoomParameters { get; }

        public IUIThreadReadOnlyDataManager DataManager { get; }

        public IDateTimeTransformation DateTimeTransformation { get; }

        /// <summary>
        /// Maps a price to a pixel y; TrendBarsDrawer draws nothing when this is null.
        /// </summary>
        public IYTransformation YTransformation { get; }

        public bool IsInFlingMode { get; }

        /// <summary>
        /// Target of all drawing calls; a null canvas also makes TrendBarsDrawer skip the frame.
        /// </summary>
        public IPixelCanvas Canvas { get; }

        /// <summary>
        /// Used with DateTimeTransformation to turn a bar index into its pixel x.
        /// </summary>
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }
    }
}
