/*
 * Gestures reach a panel through ChangePosition. It clamps the requested x coordinate to the
 * loaded bars and writes it into the shared chart context. It then refits the price scale when
 * auto-scaling and raises RedrawRequired. MoveByXPixels, ScrollToTheEnd and a size change from the
 * panel's own size provider all end in ChangePosition, so every repositioning takes the same path.
 * ScaleToFit turns the visible bars' range, which a subclass supplies through GetVisibleMinMax,
 * into the panel context's YTransformation. GetHorizontalLines then reads that transformation to
 * place the grid lines.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// What every chart panel does with gestures: moves the visible bars within the loaded ones, fits the prices
    /// of the visible bars into its height while auto-scaling, and lays out its horizontal grid.
    /// </summary>
    public abstract class PanelViewModelBase : ViewModelBase, IPanelViewModel
    {
        /// <summary>
        /// Smallest gap in pixels between horizontal grid lines, handed to
        /// HorizontalLinesCalculator.
        /// </summary>
        private const double GridLineMinimumDistance = 60;
        /// <summary>
        /// Pixels kept free above the highest and below the lowest visible price when fitting.
        /// </summary>
        private const double VerticalPadding = 12;
        private readonly ChartContext _chartContext;
        /// <summary>
        /// Created and owned by the panel; its SizeChanged event drives OnSizeChanged.
        /// </summary>
        private readonly SizeProvider _sizeProvider = new SizeProvider();
        /// <summary>
        /// Panels start auto-scaling, so the first reposition also fits the prices.
        /// </summary>
        private ScaleMode _scaleMode = ScaleMode.Auto;

        protected PanelViewModelBase(ChartContext chartContext, PanelContext panelContext)
        {
            _chartContext = chartContext;
            PanelContext = panelContext;
            _sizeProvider.SizeChanged += OnSizeChanged;
        }

        public IPanelContext PanelContext { get; }

        public IChartContext ChartContext => _chartContext;

        public ISizeProvider SizeProvider => _sizeProvider;

        public event Action RedrawRequired;

        public ScaleMode ScaleMode
        {
            get => _scaleMode;
            set
            {
                // Only a switch into Auto refits at once; switching to Manual leaves the current
                // transformation in place.
                if (SetProperty(ref _scaleMode, value) && value == ScaleMode.Auto)
                {
                    ScaleToFit();
                }
            }
        }

        /// <summary>
        /// Falls back to 2 digits when the panel context has no precision source.
        /// </summary>
        public int ScalePrecision => PanelContext.ScalePrecisionValueSource?.Value ?? 2;

        public abstract IChartContextViewModel ChartContextViewModel { get; }

        public abstract IChartOptionsViewModel ChartOptionsViewModel { get; }

        public abstract IChartColorsViewModel ColorsViewModel { get; }

        public abstract IValueViewModel<bool> IsPeriodSeparatorsVisibleViewModel { get; }

        public abstract IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

        public abstract ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

        public void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode)
        {
            var zoom = _chartContext.ZoomParameters;
            var width = _sizeProvider.Width;
            var recordCount = ChartContext.UIThreadDataManager?.RecordCount ?? 0;
            // Clamp range in absolute pixels: with width 400, bar distance 10 and 100 records it
            // runs from −390 to 1000 − 200 = 800.
            var minimum = -(width - zoom.BarDistance);
            // Math.Max keeps the maximum at or above the minimum, which Math.Clamp requires; with
            // no records the same example gives −390 to −200.
            var maximum = Math.Max(minimum, recordCount * zoom.BarDistance - width / 2);
            var pixel = Math.Clamp(xCoordinate.GetAbsolutePixel(zoom), minimum, maximum);
            // MoveIndex snaps the clamped pixel to a whole bar index with zero offset;
            // StayInMinMax keeps the pixel-exact position.
            var coerced = coercionMode == CoercionMode.MoveIndex
                ? new ChartXCoordinate(ChartXCoordinate.FromAbsolutePixel(pixel, zoom).Index, 0)
                : ChartXCoordinate.FromAbsolutePixel(pixel, zoom);
            // The context is updated before the refit because ScaleToFit reads the visible range
            // from ChartContext.ViewPort.
            _chartContext.Update(coerced, width, recordCount);
            if (ScaleMode == ScaleMode.Auto)
            {
                ScaleToFit();
            }

            RedrawRequired?.Invoke();
        }

        public void MoveByXPixels(double pixels, CoercionMode coercionMode)
        {
            ChangePosition(ChartContext.ViewPort.XCoordinate.MoveByPixels(pixels, _chartContext.ZoomParameters), coercionMode);
        }

        /// <summary>
        /// Fits the prices of the visible bars between a small padding at the top and bottom, and turns auto-scaling on.
        /// </summary>
        public void ScaleToFit()
        {
            // Writes the field, not the property, so the setter is not re-entered and no property
            // change is raised.
            _scaleMode = ScaleMode.Auto;
            // The viewport index can be negative when the chart is scrolled before the first bar,
            // so the range starts at bar 0.
            var first = Math.Max(0, ChartContext.ViewPort.XCoordinate.Index);
            var last = ChartContext.ViewPort.MaxVisibleIndex;
            // If the whole view lies before the first bar, first exceeds last and there is nothing
            // to fit.
            var minMax = first <= last ? GetVisibleMinMax(first, last) : MinMax.Empty;
            // With Min above Max, or with no height yet, the previous transformation stays as it
            // was.
            if (minMax.Min > minMax.Max || _sizeProvider.Height <= 0)
            {
                return;
            }

            var usable = _sizeProvider.Height - 2 * VerticalPadding;
            // When the padding leaves no room or all visible prices are equal, the factory builds
            // the transformation, and the division by a zero delta below is never reached.
            if (usable <= 0 || minMax.Delta <= 0)
            {
                PanelContext.YTransformation = YTransformationFactory.Create(minMax.Min, minMax.Max, _sizeProvider.Height);
            }
            else
            {
                var pixelsPerPrice = usable / minMax.Delta;
                // The top price lies one padding above Max. Example: height 300 leaves 276 usable
                // pixels, and prices 100 to 110 give 27.6 pixels per price. The top price is then
                // 110 + 12 / 27.6 ≈ 110.43, so 110 sits 12 pixels below the top and 100 sits 12
                // pixels above the bottom.
                PanelContext.YTransformation = new YTransformation(minMax.Max + VerticalPadding / pixelsPerPrice, pixelsPerPrice, _sizeProvider.Height);
            }

            RedrawRequired?.Invoke();
        }

        public IReadOnlyList<double> GetHorizontalLines()
        {
            // Null until a fit or a manual scale has set a transformation.
            return PanelContext.YTransformation == null
                ? null
                : HorizontalLinesCalculator.Calculate(PanelContext.YTransformation, _sizeProvider.Height, GridLineMinimumDistance);
        }

        /// <summary>The lowest and highest value this panel shows for the bars from <paramref name="first"/> to <paramref name="last"/>.</summary>
        protected abstract MinMax GetVisibleMinMax(int first, int last);

        protected void RaiseRedrawRequired() => RedrawRequired?.Invoke();

        /// <summary>Puts the last bar at the right edge.</summary>
        protected void ScrollToTheEnd()
        {
            int recordCount = ChartContext.UIThreadDataManager.RecordCount;
            // Math.Max guards against a zero bar distance. Example: width 400 at bar distance 10
            // shows 40 bars, so with 100 records the first visible index becomes 61, and
            // ChangePosition still clamps it.
            double visibleBars = _sizeProvider.Width / Math.Max(1, _chartContext.ZoomParameters.BarDistance);
            ChangePosition(new ChartXCoordinate(Math.Max(0, recordCount - (int)visibleBars + 1), 0), CoercionMode.StayInMinMax);
        }

        /// <summary>
        /// The bars keep their place, but while the last bar is in view it stays at the right edge.
        /// </summary>
        private void OnSizeChanged()
        {
            // The last bar counts as in view when the last visible index reaches RecordCount − 1.
            if (ChartContext.ViewPort.MaxVisibleIndex >= ChartContext.UIThreadDataManager.RecordCount - 1)
            {
                ScrollToTheEnd();
            }
            else
            {
                // Re-applying the current coordinate clamps it to the new width and, in auto mode,
                // refits to the new height.
                ChangePosition(ChartContext.ViewPort.XCoordinate, CoercionMode.StayInMinMax);
            }

            // A manual scale keeps its top price and pixels per price; only the height is
            // replaced, so a taller panel shows more prices instead of stretching them.
            if (ScaleMode == ScaleMode.Manual && PanelContext.YTransformation is YTransformation manual)
            {
                PanelContext.YTransformation = new YTransformation(manual.TopPrice, manual.PixelsPerPrice, _sizeProvider.Height);
            }
        }
    }
}
