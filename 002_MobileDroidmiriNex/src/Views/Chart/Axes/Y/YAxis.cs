/*
 * Draws price labels and short tick lines at each price returned by the panel view model's
 * GetHorizontalLines. Each price is mapped to a y pixel through the panel's YTransformation.
 * Drawing is allowed only when that list is not null, and it is skipped while the chart's data
 * manager holds no records. Text size, tick length and left offset are read once in the
 * constructor from application-wide resources, and they stay 0 if those resources are null. The
 * color and precision setters trigger a redraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    [Register("ctrader.YAxis")]
    public class YAxis : PanelSubView
	{
        public YAxis(Context context, IAttributeSet attrs)
        : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;

            if (resources != null) {
                _textSize = resources.GetDimension(Resource.Dimension.ChartMediumLabelsSize);
                _lineLength = resources.GetDimension(Resource.Dimension.chart_y_axis_line_length);
                _leftOffset = resources.GetDimension(Resource.Dimension.ChartLeftOffset);
            }
        }

        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// The base class consults this to decide whether to draw at all; a null line list disables
        /// it.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel?.GetHorizontalLines() != null;

        private readonly float _leftOffset;
        private readonly float _lineLength;
        private readonly float _textSize;

        private int _scalePrecision;
        private Color _separatorStroke;
        private Color _labelForeground;

        public int ScalePrecision
        {
            get => _scalePrecision;
            set
            {
                _scalePrecision = value;
                Invalidate();
            }
        }

        public Color SeparatorStroke
        {
            get => _separatorStroke;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _separatorStroke = value;
                Invalidate();
            }
        }

        public Color LabelForeground
        {
            get => _labelForeground;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                _labelForeground = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Android.Graphics.Canvas canvas)
        {
            if (PanelViewModel == null)
                return;

            var horizontalLines = PanelViewModel.GetHorizontalLines();
            var transformation = PanelViewModel.PanelContext.YTransformation;

            if (PanelViewModel.ChartContext.UIThreadDataManager.RecordCount == 0)
                return;

            var precision = ScalePrecision;
            // Builds a fixed-point format string. For example, precision 5 gives "f5", so
            // 1.2345678 is shown as "1.23457".
            var format = "f" + precision.ToString();

            var separatorStrokePaint = PaintCache.Instance.GetImmutableStrokePaint(SeparatorStroke);
            var textPaint = PaintCache.Instance.GetImmutableTextPaint(LabelForeground);

            foreach (var horizontalLine in horizontalLines) {
                var yPixel = (float)transformation.GetPixelByPrice(horizontalLine);
                // The baseline is shifted down by 0.3 of the text size so the label sits roughly
                // centered on its tick. For example, yPixel 100 with a text size of 30 gives 109.
                var yRoundedTextPixel = (float)(yPixel + _textSize * 0.3);
                canvas.DrawText(horizontalLine.ToString(format), _leftOffset, yRoundedTextPixel, textPaint);
                // The tick runs from the left edge to _lineLength at the exact price pixel.
                canvas.DrawLine(0, yPixel, _lineLength, yPixel, separatorStrokePaint);
            }
        }

        ~YAxis() { }
    }
}
