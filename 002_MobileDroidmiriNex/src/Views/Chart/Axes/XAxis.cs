/*
 * Draws the chart's horizontal time axis as date labels laid out left to right, each with a short
 * separator line at the pixel of its grid index. Positions come from the panel's chart context: a
 * calculator turns a label's x into a grid index, then into a user date and back into a pixel.
 * Setting ZoomParameters, SeparatorStroke or LabelForeground invalidates the view. IsDrawAllowed
 * requires a panel with at least one record and zoom parameters.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Axes;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
	[Register("ctrader.XAxis")]
	public class XAxis : PanelSubView
	{
		protected override bool DrawInFlingMode => true;
		private readonly float _distanceBetweenLabels;
		private readonly float _firstLabelOffset;
		private readonly XAxisDateLabelBuilder _labelBuilder;
		private readonly float _lineHeight;
		private readonly float _topOffset;
		private Color _labelForeground;
		private Color _separatorStroke;
		private IZoomParameters _zoomParameters;
		protected override bool IsDrawAllowed => PanelViewModel != null
			&& PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0
			&& ZoomParameters != null;
		/// <summary>
		/// Text bounds cache passed to GetTextBounds for every label; it lives as long as the view
		/// and is not cleared here.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

		public XAxis(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var resources = ApplicationContext.Instance.Resources;

			_labelBuilder = new XAxisDateLabelBuilder();

			// Without resources, all four offsets stay 0, so labels start at x 0 and separators
			// have zero height.
			if (resources != null)
			{
				_topOffset = resources.GetDimension(Resource.Dimension.chart_xaxis_startY_offset);
				_firstLabelOffset = resources.GetDimension(Resource.Dimension.chart_xaxis_zero_offset);
				_lineHeight = resources.GetDimension(Resource.Dimension.chart_xaxis_line_height);
				_distanceBetweenLabels = resources.GetDimension(Resource.Dimension.chart_xaxis_meter_scale);
			}
		}

		public IZoomParameters ZoomParameters
		{
			get => _zoomParameters;
			set
			{
				_zoomParameters = value;
				Invalidate();
			}
		}

		public Color SeparatorStroke
		{
			get => _separatorStroke;

			[JetBrains.Annotations.UsedImplicitlyAttribute]
			set
			{
				_separatorStroke = value;
				Invalidate();
			}
		}

		public Color LabelForeground
		{
			get => _labelForeground;

			[JetBrains.Annotations.UsedImplicitlyAttribute]
			set
			{
				_labelForeground = value;
				Invalidate();
			}
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				if (PanelViewModel == null) return;

				var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
				var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
				var viewPort = PanelViewModel.ChartContext.ViewPort;
				var width = Width;

				DateTime? previousGridDate = null;
				var separatorPaint = PaintCache.Instance.GetImmutableStrokePaint(SeparatorStroke);
				var labelPaintKey = PaintFactory.CreateForText(LabelForeground);
				var labelPaint = PaintCache.Instance.GetImmutablePaint(labelPaintKey);
				// The sample string is measured only to give GetGridIndex an estimate of the
				// widest label.
				var dateTimeLabelWidthEstimate = labelPaint.MeasureText("99 XXX 99:99, UTC+99");
				// This zoom-based index distance is separate from the _distanceBetweenLabels pixel
				// gap used to advance x.
				var distanceBetweenLabels = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
				var offset = dateTimeTransformationCalculator.UserTimeOffset();

				// x advances by the measured label width plus the pixel gap. For example, an
				// offset of 10, labels 80 wide and a gap of 40 give x values of 10, 130 and 250.
				for (double x = _firstLabelOffset; x <= width; )
				{
					var gridIndexNullable = CrossPlatformXAxis.GetGridIndex(dateTimeTransformationCalculator, dateTimeTransformation, x, dateTimeLabelWidthEstimate, distanceBetweenLabels);
					if (gridIndexNullable == null) break;
					// An index beyond the visible range ends the whole draw, not just the loop; a
					// null index ends the loop.
					if (gridIndexNullable > viewPort.MaxVisibleIndex) return;

					var dateTime = dateTimeTransformationCalculator.GetUserDateTimeByIndex(gridIndexNullable.Value);
					var label = _labelBuilder.FormatDate(dateTime, previousGridDate, offset);

					var textBounds = labelPaintKey.GetTextBounds(label, _textBoundsCache);

					// A label that would cross the right edge is skipped but still advances x.
					// previousGridDate is then not updated, so the next label is formatted
					// relative to the last drawn one.
					if (x + textBounds.Width() < width)
					{
						var y = _topOffset + textBounds.Height();
						canvas.DrawText(label, (float)x, y, labelPaint);

						// The separator goes at the exact pixel of the grid index, which can
						// differ from the label's x.
						var pixelPosition = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, gridIndexNullable.Value);

						// In fling mode only the labels are drawn and the separators are left out.
						if (!IsInFlingMode)
						{
							canvas.DrawLine((float)pixelPosition, 0, (float)pixelPosition, _lineHeight, separatorPaint);
						}
						previousGridDate = dateTime;
					}
					x += textBounds.Width() + _distanceBetweenLabels;
				}
			}
		}
	}
}
