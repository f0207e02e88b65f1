/*
 * Draws one full-width horizontal line for each price the panel view model returns. Each line sits
 * at the pixel that the panel's Y transformation gives for that price, and uses a cached stroke
 * paint in the chosen colour.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
	[Register("ctrader.HorizontalGridLines")]
	public class HorizontalGridLines : PanelSubView
	{
		private Color _strokeColor;
		public HorizontalGridLines(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override bool DrawInFlingMode => false;
		/// <summary>
		/// Drawing needs both a price list and a Y transformation, because DrawOnCanvas
		/// dereferences each of them without any further checks.
		/// </summary>
		protected override bool IsDrawAllowed
		{
			get
			{
				var yTransformation = PanelViewModel?.PanelContext.YTransformation;
				return PanelViewModel?.GetHorizontalLines() != null
					&& yTransformation != null;
			}
		}

		public Color StrokeColor
		{
			get { return _strokeColor; }
			[UsedImplicitly]
			set
			{
				// Storing the colour and then invalidating makes the new colour show on the next
				// draw pass, with no caller action needed.
				_strokeColor = value;
				Invalidate();
			}
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				if (PanelViewModel == null)
					return;

				var yTransformation = PanelViewModel.PanelContext.YTransformation;
				var prices = PanelViewModel.GetHorizontalLines();
				var width = Width;
				// The paint comes from the shared PaintCache for this colour rather than being
				// allocated again on every draw.
				var paint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor);

				foreach (var price in prices)
				{
					var y = (float)yTransformation.GetPixelByPrice(price);
					canvas.DrawLine(0, y, width, y, paint);
				}
			}
		}
	}
}
