/*
 * Draws one-pixel vertical grid lines over the full height of a chart panel, at the bar indices
 * chosen by the zoom parameters. DrawOnCanvas walks each index from the viewport's first visible
 * one up to its maximum visible one and draws a line for each grid index. It stops at the first
 * grid line whose pixel lies past the view's right edge. Nothing is drawn during a fling.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
	[Register("ctrader.VerticalGridLines")]
	public class VerticalGridLines : PanelSubView
	{
		private Color _strokeColor;
		private IZoomParameters _zoomParameters;

		public VerticalGridLines(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override bool DrawInFlingMode => false;

		/// <summary>
		/// Without a viewport there is no visible index range to walk.
		/// </summary>
		protected override bool IsDrawAllowed => PanelViewModel?.ChartContext.ViewPort != null;

		public Color StrokeColor
		{
			get => _strokeColor;

			[UsedImplicitly]
			set
			{
				// There is no equality check, so every assignment triggers a redraw.
				_strokeColor = value;
				Invalidate();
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

		protected override void DrawOnCanvas(Canvas canvas)
		{
			if ((ZoomParameters == null) || (PanelViewModel == null) || IsInFlingMode)
			{
				return;
			}

			using (SystemTrace.Measure())
			{
				var viewPort = PanelViewModel.ChartContext.ViewPort;
				var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
				var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
				var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor, 1.0f);
				// Index spacing between grid lines, derived from the zoom level and resources;
				// IsGridIndex tests each index against it.
				var currentDistance = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
				var height = Height;
				var width = Width;

				// The checked increment throws on overflow instead of wrapping to a negative
				// index.
				for (var i = viewPort.XCoordinate.Index; i <= viewPort.MaxVisibleIndex; i = checked(i + 1))
				{
					if (i.IsGridIndex(currentDistance))
					{
						var x = (float)dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, i);
						// Returning ends the whole draw. This relies on x growing with the index,
						// so later grid indices would also be off screen.
						if (x > width)
						{
							return;
						}

						canvas.DrawLine(x, 0, x, height, strokePaint);
					}
				}
			}
		}
	}
}
