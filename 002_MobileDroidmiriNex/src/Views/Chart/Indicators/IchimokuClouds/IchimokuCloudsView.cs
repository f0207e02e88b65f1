/*
 * Draws the cloud once InitClouds has supplied both spans and the view is attached. On attach, the
 * view finds its panel view model by walking up its parents, and it redraws whenever that panel
 * raises RedrawRequired. Detaching removes that subscription. Each pair of neighbouring bars
 * becomes one closed quadrilateral between the spans. It is mapped to pixels by the chart's time
 * transformation and the panel's price transformation, and filled with the bullish or bearish
 * paint.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Common.Domain.DataSeries;
using Mobile.ViewModels.Chart.Panels;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.IchimokuClouds
{
    /// <summary>
    /// Fills the Ichimoku cloud between Senkou span A and span B over the visible bars: green where A is above B,
    /// red where it is below. The panel it draws on is the view model of the nearest enclosing bound view that holds a panel.
    /// </summary>
    public sealed class IchimokuCloudsView : ViewWithLogs
    {
        /// <summary>
        /// The last argument is alpha: 64 of 255 keeps whatever lies under the cloud visible.
        /// </summary>
        private static readonly Color BullishCloudColor = new Color(0, 160, 80, 64);
        private static readonly Color BearishCloudColor = new Color(220, 50, 50, 64);

        private readonly Paint _bullishPaint = new Paint { Color = BullishCloudColor };
        private readonly Paint _bearishPaint = new Paint { Color = BearishCloudColor };
        private WritableDataSeries<double> _spanA;
        private WritableDataSeries<double> _spanB;
        private IPanelViewModel _panelViewModel;

        public IchimokuCloudsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void InitClouds(WritableDataSeries<double> senkouSpanA, WritableDataSeries<double> senkouSpanB)
        {
            _spanA = senkouSpanA;
            _spanB = senkouSpanB;
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The panel is looked up again on every attach, so the view follows whatever parent
            // chain it currently has.
            _panelViewModel = FindPanelViewModel();
            if (_panelViewModel != null)
            {
                // Invalidate is added as a method group, and removing the same group in
                // OnDetachedFromWindow takes it off again.
                _panelViewModel.RedrawRequired += Invalidate;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            if (_panelViewModel != null)
            {
                _panelViewModel.RedrawRequired -= Invalidate;
                _panelViewModel = null;
            }

            base.OnDetachedFromWindow();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Nothing is drawn until the view sits under a panel and both spans have been
            // supplied.
            if (canvas == null || _panelViewModel == null || _spanA == null || _spanB == null)
            {
                return;
            }

            var chartContext = _panelViewModel.ChartContext;
            var dateTimeTransformation = chartContext.DateTimeTransformation;
            var calculator = chartContext.DateTimeTransformationCalculator;
            var yTransformation = _panelViewModel.PanelContext.YTransformation;
            // last is the final index that can start a segment. It is bounded by the viewport and
            // by the shorter span, so i + 1 never runs past either series. For example, spans of
            // 100 and 98 values with MaxVisibleIndex 120 give last = 97, so segments run while i ≤
            // 96.
            int last = System.Math.Min(chartContext.ViewPort.MaxVisibleIndex, System.Math.Min(_spanA.Count, _spanB.Count) - 1);

            // The loop starts at the first visible index, clamped to 0 for when the viewport
            // begins left of the data.
            for (int i = System.Math.Max(chartContext.ViewPort.XCoordinate.Index, 0); i < last; i++)
            {
                double a0 = _spanA[i], b0 = _spanB[i], a1 = _spanA[i + 1], b1 = _spanB[i + 1];
                // A NaN in either span at either end skips the segment, which leaves a gap in the
                // cloud.
                if (double.IsNaN(a0) || double.IsNaN(b0) || double.IsNaN(a1) || double.IsNaN(b1))
                {
                    continue;
                }

                var x0 = (float)calculator.GetPixelByIndex(dateTimeTransformation, i);
                var x1 = (float)calculator.GetPixelByIndex(dateTimeTransformation, i + 1);
                // Path wraps a native object, so it is disposed after each segment.
                using (var path = new Path())
                {
                    // The outline runs along span A from left to right and back along span B,
                    // which closes the band between the two lines.
                    path.MoveTo(x0, (float)yTransformation.GetPixelByPrice(a0));
                    path.LineTo(x1, (float)yTransformation.GetPixelByPrice(a1));
                    path.LineTo(x1, (float)yTransformation.GetPixelByPrice(b1));
                    path.LineTo(x0, (float)yTransformation.GetPixelByPrice(b0));
                    path.Close();
                    // The colour follows the segment's averages. For example, A going 10→12 and B
                    // going 11→10 gives 22 ≥ 21, which is bullish; a tie also counts as bullish.
                    canvas.DrawPath(path, a0 + a1 >= b0 + b1 ? _bullishPaint : _bearishPaint);
                }
            }
        }

        private IPanelViewModel FindPanelViewModel()
        {
            // The search walks up to the root and returns the nearest ancestor whose binding
            // context holds a panel view model. A null result leaves the view undrawn.
            for (IViewParent parent = Parent; parent != null; parent = parent.Parent)
            {
                if (parent is IMvxBindingContextOwner owner && owner.BindingContext?.DataContext is IPanelViewModel panelViewModel)
                {
                    return panelViewModel;
                }
            }

            return null;
        }
    }
}
