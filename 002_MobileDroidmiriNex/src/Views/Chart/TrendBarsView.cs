/*
 * Chart panel view that draws trend bars. Setting the plot type, theme or time frame rebuilds the
 * drawer through a factory taken from the application resolver, while a zoom change only asks for
 * a redraw. Each draw collects the viewport, the Y and time transformations and the data manager
 * from the panel view model, wraps the Android canvas together with a text-bounds cache that lives
 * across frames, and passes all of it to the drawer by reference. Nothing is drawn without a view
 * model, with no records, without zoom parameters, or before a drawer exists.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.ChartFrames;
using Common.Domain.Chart;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart;
using Mobile.Views.TrendBars;
using Mobile.ViewModels.TestTools.Performance;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.AlgoModel.DataManager;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [global::Android.Runtime.Register("ctrader.TrendBarsView")]
    public class TrendBarsView : PanelSubView
    {
        #region private fields

        private ChartFramePeriod _chartFramePeriod;
        private ITrendBarsDrawer _currentTrendBarsDrawer;
        private ChartPlotType _plotType;
        private Theme _theme;
        private IZoomParameters _zoomParameters;

        /// <summary>
        /// Lives as long as the view and is handed to every AndroidPixelCanvas, so measured text
        /// bounds are kept between frames.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        #endregion private fields

        #region ctors

        public TrendBarsView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
        }

        #endregion

        /// <summary>
        /// Returns true, so bars keep being redrawn while the chart is fling-scrolling.
        /// </summary>
        protected override bool DrawInFlingMode => true;

        protected override bool IsDrawAllowed
        {
            get
            {
                if (PanelViewModel == null)
                    return false;

                // With zero records there is nothing to draw.
                return PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0;
            }
        }

        public IZoomParameters ZoomParameters
        {
            get { return _zoomParameters; }
            set
            {
                _zoomParameters = value;
                // Zoom changes leave the drawer as it is and only schedule a redraw.
                Invalidate();
            }
        }

        public ChartPlotType PlotType
        {
            get { return _plotType; }
            set
            {
                _plotType = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        public Theme Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        public ChartFramePeriod ChartFramePeriod
        {
            get { return _chartFramePeriod; }
            set
            {
                _chartFramePeriod = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        private void RecreateDrawer()
        {
            ITrendBarDrawerFactory factory = global::Core.Framework.Extension.Application.Resolver.Instance.Resolve<ITrendBarDrawerFactory>();
            // No drawer is built until ChartFramePeriod is set; a PlotType or Theme set earlier is
            // applied at that point, and while the period is null any previous drawer stays in
            // place.
            if (ChartFramePeriod != null)
                _currentTrendBarsDrawer = factory.Create(PlotType, Theme, ChartFramePeriod);
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (PanelViewModel == null || ZoomParameters == null)
                    return;

                IViewPort panelViewPort = PanelViewModel.ChartContext.ViewPort;
                IYTransformation panelYTransformation = PanelViewModel.PanelContext.YTransformation;

                IUIThreadReadOnlyDataManager panelDataManager = PanelViewModel.ChartContext.UIThreadDataManager;
                IDateTimeTransformation dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;

                // Read into a local once, so this whole draw uses a single drawer.
                ITrendBarsDrawer trendBarsDrawer = _currentTrendBarsDrawer;

                AndroidPixelCanvas androidPixelCanvas = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);

                DrawingArgs drawingArgs = new DrawingArgs(panelViewPort, ZoomParameters, panelDataManager, dateTimeTransformation, panelYTransformation, IsInFlingMode, androidPixelCanvas, PanelViewModel.PanelContext.ChartContext.DateTimeTransformationCalculator);

                if (trendBarsDrawer == null)
                    return;

                trendBarsDrawer.Draw(ref drawingArgs);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Drops the drawer reference before the base disposal runs.
            _currentTrendBarsDrawer = null;
            base.Dispose(disposing);
        }
    }
}
