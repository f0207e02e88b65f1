/*
 * Draws an ROI series as a filled gradient under a stroked line, with the colour and opacity
 * chosen by IsLive. The y range is the min and max of the ROI percentages, and it is turned into a
 * y transformation for the current view height. That transformation is rebuilt when Rois is set
 * and when the view is resized. OnDraw is sealed, so subclasses use Predraw to paint beneath the
 * curve and can replace the transformation through the virtual YTransformation property.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("mirinex."+ nameof(RoiChartCanvasView))]
    public class RoiChartCanvasView : View
    {
        /// <summary>
        /// These alpha values are passed to AddTransparency for the gradient's top colour: 20 for
        /// live and 30 for demo.
        /// </summary>
        private const byte LiveChartOpacity = 20;
        private const byte DemoChartOpacity = 30;
        
        private readonly Color _demoColor;
        private readonly Color _liveColor;
        
        private Color LineColor => IsLive ? _liveColor : _demoColor;

        private bool _isLive;
        
        private MinMax _roiMinMax;
        private IReadOnlyList<Common.Domain.Copy.Roi.Roi> _rois;
        private IYTransformation _yTransformation;
        /// <summary>
        /// Virtual so a subclass can supply a shared transformation in place of the one built from
        /// this view's height.
        /// </summary>
        protected virtual IYTransformation YTransformation => _yTransformation;

        public RoiChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _liveColor = Resource.Color.profit_copy_chart_gradient_line.ColorFromResourceId();
            _demoColor = Resource.Color.analysis_chart_gradient_blue.ColorFromResourceId();
        }

        public IReadOnlyList<Common.Domain.Copy.Roi.Roi> Rois
        {
            get => _rois;
            [UsedImplicitly]
            set
            {
                _rois = value;
                // The min/max has to be computed first because CalculateYTransformation reads
                // _roiMinMax.
                CalculateRoiMinMax();
                CalculateYTransformation();
                Invalidate();
            }
        }

        public bool IsLive
        {
            get => _isLive;
            [UsedImplicitly]
            set
            {
                _isLive = value;
                Invalidate();
            }
        }

        protected virtual void Predraw(Canvas canvas)
        {
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (canvas == null)
            {
                return;
            }

            // Predraw runs before the data check, so subclass content such as the grid is drawn
            // even when there are no ROIs.
            Predraw(canvas);

            if (Rois == null
                || Rois.Count == 0
                || YTransformation == null)
            {
                return;
            }

            var points = RoiChartPointCalculator.CreatePoints(YTransformation, Rois, Width, (x, y) => new PointF(x, y));
            var opacity = IsLive ? LiveChartOpacity : DemoChartOpacity;
            // The gradient fades from the line colour at reduced opacity down to fully
            // transparent. The stroke is then drawn over it at full line colour.
            var topColor = LineColor.AddTransparency(opacity);
            var bottomColor = Android.Resource.Color.Transparent.ColorFromResourceId();
            canvas.DrawGradient(points, topColor, bottomColor);
            canvas.DrawStroke(points, LineColor);
        }

        private void CalculateRoiMinMax()
        {
            if (Rois == null)
            {
                return;
            }
            
            // Only the RoiValueInPercent values define the range. Dates play no part in it.
            _roiMinMax = Rois.Select(roi => roi.RoiValueInPercent).GetMinMax();
        }

        private void CalculateYTransformation()
        {
            // Height is 0 before the first layout, so building the transformation is put off until
            // OnSizeChanged runs with a real height.
            if (Rois == null || Height == 0)
            {
                return;
            }

            _yTransformation = YTransformationFactory.Create(_roiMinMax.Min, _roiMinMax.Max,
                Height, 2);
        }

        /// <summary>
        /// Rebuilds the transformation for the new height so the curve fills the resized view.
        /// </summary>
        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            CalculateYTransformation();
            Invalidate();
        }
    }
}
