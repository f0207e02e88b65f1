/*
 * Draws a closing-deal price chart on an Android view: candlesticks from the bound data manager,
 * then a wide translucent path and a narrower coloured path through the deal's points, triangle
 * markers at those points, and balloons placed in a companion view. The host sets every draw input
 * through properties. The bar-width calculator, drawer factory and price-transformation service
 * are resolved lazily from the global resolver. Each OnDraw rebuilds the price and time
 * transformations from the canvas size and bar count, then hands them to the separate x-axis view.
 * Nothing is drawn until IsDataLoaded is true, and nothing after disposal.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Views.ClosingDealChart;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Services;
using Mobile.Views.Canvas;
using Mobile.Views.TrendBars;
using MvvmCross.Binding.Attributes;
using IDateTimeTransformationCalculator = Mobile.ViewModels.Chart.IDateTimeTransformationCalculator;
using PointF = Core.Framework.Extension.Chart.PointF;
using PclColor = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    [global::Android.Runtime.Register("ctrader.ClosingDealChart")]
    public class ClosingDealChart : ViewWithLogs
    {
        /// <summary>
        /// Text-bounds cache that lives as long as the view. It is handed to every
        /// AndroidPixelCanvas created in OnDraw, so one set of entries is shared across all draws.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private IClosingDealChartBarWidthCalculator _closingDealChartBarWidthCalculator;
        private ITrendBarsDrawer _currentTrendBarsDrawer;
        private bool _isDataLoaded;
        private bool _isDisposed;
        private ITrendBarDrawerFactory _trendBarDrawerFactory;
        private IYTransformationCalculationService _yTransformationCalculationService;

        public ClosingDealChart(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        [UsedImplicitly]
        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            // Only a change to true calls Invalidate; setting false triggers no redraw by itself.
            set
            {
                _isDataLoaded = value;
                if (IsDataLoaded)
                    Invalidate();
            }
        }

        [UsedImplicitly]
        [MvxSetToNullAfterBinding]
        public IUIThreadDataManager UIThreadDataManager { get; set; }

        [UsedImplicitly]
        public TimeFrame? TimeFrame { get; set; }

        [UsedImplicitly]
        [MvxSetToNullAfterBinding]
        public IViewPort ViewPort { get; set; }

        [UsedImplicitly]
        public MinMax? MinMax { get; set; }

        [UsedImplicitly]
        public int TrendBarsCount { get; set; }

        [UsedImplicitly]
        public bool DealHasProfit { get; set; }

        public ClosingDealDateTimeLineView XAxis { get; set; }

        [UsedImplicitly]
        [MvxSetToNullAfterBinding]
        public IUserTimeOffsetService UserTimeOffsetService { get; set; }

        [UsedImplicitly]
        [MvxSetToNullAfterBinding]
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; set; }

        public ClosingDealChartBalloons ClosingDealChartBalloons { get; set; }

        [UsedImplicitly]
        [MvxSetToNullAfterBinding]
        public List<IClosingDealChartPointViewModel> Points { get; set; }

        /// <summary>
        /// Resolved on first access and kept in the backing field, so later draws skip the
        /// resolver. The two properties below follow the same pattern.
        /// </summary>
        private IClosingDealChartBarWidthCalculator ClosingDealChartBarWidthCalculator => _closingDealChartBarWidthCalculator ??
                                                                                          (_closingDealChartBarWidthCalculator = Resolver.Instance
                                                                                              .Resolve<IClosingDealChartBarWidthCalculator>());

        private ITrendBarDrawerFactory TrendBarDrawerFactory => _trendBarDrawerFactory ??
                                                                (_trendBarDrawerFactory = Resolver.Instance.Resolve<ITrendBarDrawerFactory>());

        private IYTransformationCalculationService YTransformationCalculationService => _yTransformationCalculationService ??
                                                                                       (_yTransformationCalculationService = Resolver.Instance
                                                                                           .Resolve<IYTransformationCalculationService>());

        /// <summary>
        /// Order matters here. Candles are drawn first, then the aura, then the line, then the
        /// triangles, so each later layer paints over the earlier ones.
        /// </summary>
        protected sealed override void OnDraw(Canvas canvas)
        {
            // Returns without drawing while data is unloaded, when there is no canvas, or once
            // Dispose has run. Past this guard, MinMax, TimeFrame, UIThreadDataManager, XAxis,
            // Points and ClosingDealChartBalloons are all dereferenced, so the host must have set
            // them.
            if (!IsDataLoaded || canvas == null || _isDisposed)
                return;

            // Maps prices to vertical pixels over the full canvas height, with zero passed for
            // both trailing arguments.
            IYTransformation priceTransformation = YTransformationCalculationService.Calculate(MinMax, canvas.Height, 0, 0);
            // The bar width is derived from the canvas width and the bound bar count. It scales
            // every width below, including the zoom parameters, the aura and the line.
            float barWidthInPixels = ClosingDealChartBarWidthCalculator.Calculate(canvas.Width, TrendBarsCount);

            // The zoom parameters are fixed multiples of the bar width. For example, a bar width
            // of 4 px gives 40, 20 and 4.
            var zoomParameters = new ZoomParameters(10 * barWidthInPixels, 5 * barWidthInPixels, 1 * barWidthInPixels);
            var dateTimeTransformation = new DateTimeTransformation(new ChartXCoordinate(), UIThreadDataManager.RecordCount, zoomParameters);

            // A new dark-theme candlestick drawer is created on every draw for the bound time
            // frame. TimeFrame must hold a value, because .Value is read directly.
            _currentTrendBarsDrawer = TrendBarDrawerFactory.Create(ChartPlotType.CandleSticks, Theme.Dark, new StandardTimeFramePeriod(TimeFrame.Value));
            var canvasWrapper = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);

            var drawingArgs = new DrawingArgs(ViewPort,
                zoomParameters,
                UIThreadDataManager,
                dateTimeTransformation,
                priceTransformation,
                false,
                canvasWrapper,
                DateTimeTransformationCalculator);

            // The x-axis view gets the same zoom parameters and time transformation as the
            // candles. Its labels then use the same horizontal mapping as this draw.
            XAxis.ZoomParameters = zoomParameters;
            XAxis.DateTimeTransformation = dateTimeTransformation;
            XAxis.IsDataLoaded = true;

            _currentTrendBarsDrawer?.Draw(ref drawingArgs);

            // Each deal point becomes a pixel position: its time goes through the date-time
            // calculator to give x, and its price goes through the price transformation to give y.
            PointF[] pointsF = Points
                .Select(point => new PointF((float) DateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, point.Time), (float) priceTransformation.GetPixelByPrice(point.Price)))
                .ToArray();

            var profitColor = ColorExtensions.ColorFromResourceId(Resource.Color.ctrader_candle_stick_positive_style_default);
            var lossColor = ColorExtensions.ColorFromResourceId(Resource.Color.ctrader_candle_stick_negative_style_default);

            // A profitable deal is drawn in the positive candle colour and a losing deal in the
            // negative one. Both colours still go to the balloons below.
            Color color = DealHasProfit ? profitColor : lossColor;

            // The aura is painted before the line so the narrower line stays visible on top of it.
            DrawAura(barWidthInPixels, canvasWrapper, pointsF);
            DrawLine(canvasWrapper, pointsF, barWidthInPixels, color.ToPclColor());

            ClosingDealChartTrianglesDrawer.Draw(Points, pointsF, canvasWrapper, color.ToPclColor(), PclColor.FromArgb(70, 255, 255, 255), barWidthInPixels);

            // The balloons receive the raw points and both transformations, and they position
            // themselves in their own view.
            ClosingDealChartBalloons.AddBalloons(Points, DateTimeTransformationCalculator, dateTimeTransformation, priceTransformation, profitColor, lossColor);
        }

        private static void DrawAura(float barWidthInPixels, IPixelCanvas pixelCanvas, PointF[] points)
        {
            // The aura is a white path with alpha 70 out of 255. It is seven bar widths wide, so a
            // 4 px bar gives a 28 px stroke.
            var auraPaintKey = new PaintKey(PclColor.FromArgb(70, 255, 255, 255), barWidthInPixels * 7, FillType.Interpolation, true);
            pixelCanvas.DrawPath(points, auraPaintKey);
        }

        private static void DrawLine(IPixelCanvas canvas, PointF[] points, float barWidthInPixels, PclColor lineColor)
        {
            // The line stroke is exactly one bar width.
            canvas.DrawPath(points, new PaintKey(lineColor, barWidthInPixels, FillType.Interpolation));
        }

        /// <summary>
        /// _isDisposed is set before the base call, so any later OnDraw returns at the guard. The
        /// drawer reference is dropped only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;

            if (disposing)
                _currentTrendBarsDrawer = null;

            base.Dispose(disposing);
        }
    }
}
