using Common.Domain.Drawings;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Horizontal state shared by all panels of one chart.
    /// </summary>
    public interface IChartContext
    {
        /// <summary>Setting it recalculates <see cref="DateTimeTransformation"/>.</summary>
        IZoomParameters ZoomParameters { get; set; }

        IViewPort ViewPort { get; }

        IDateTimeTransformation DateTimeTransformation { get; }

        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        ListenerEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent { get; }

        ChartModeValueSource Mode { get; }

        FlingEffect FlingEffect { get; }

        ScrollState ScrollState { get; }

        ChartSize ChartSize { get; }

        CrosshairToolModel CrosshairToolModel { get; }

        DrawingSelection DrawingSelection { get; }

        /// <summary>The bars the chart shows, read on the UI thread.</summary>
        IUIThreadReadOnlyDataManager UIThreadDataManager { get; }

        /// <summary>The symbol the chart shows; its drawings are the ones painted.</summary>
        string SymbolName { get; }

        IMainThreadDrawingRepository UIThreadDrawingRepository { get; }
    }
}
