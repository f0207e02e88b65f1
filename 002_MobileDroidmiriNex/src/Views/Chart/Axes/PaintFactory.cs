/*
 * Builds PaintKey values that describe how chart parts are painted: stroked lines at the default
 * line width, filled text, wide aura strokes and a grey anchor-point fill. The overloads that take
 * a resource id resolve the color and pass it to the Color overloads, so each kind of key is
 * assembled in one place.
 */
using Android.Content;
using Android.Graphics;
using Common.Domain.Performance;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
	public static class PaintFactory
	{
		public static PaintKey CreateForChartLine(int colorId)
		{
			return CreateForChartLine(colorId.ColorFromResourceId());
		}

		public static PaintKey CreateForChartLine(Color color)
		{
			var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

			return new PaintKey(color.ToPclColor(), lineWidth, FillType.Stroke);
		}

		public static PaintKey CreateForText(int colorId)
		{
			return CreateForText(colorId.ColorFromResourceId());
		}

		public static PaintKey CreateForText(Color color)
		{
			// With no explicit size, text keys take the axis_font_size dimension, so every default
			// text paint shares the axis font size.
			var textSize = ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.axis_font_size);
			return CreateForText(color, textSize);
		}

		public static PaintKey CreateForText(Color color, float textSize)
		{
			var pclColor = color.ToPclColor();
			var paintKey = new PaintKey(pclColor, fillType: FillType.Fill, isText: true, textSize: textSize);
			return paintKey;
		}

		public static PaintKey CreateForDrawingAuraStroke(bool isDoubleWidth, Color color, Cap cap = Cap.Round)
		{
			// The base width is 10, or 20 when isDoubleWidth is set; it is converted with ToPixels
			// and narrowed to float.
			var width = (isDoubleWidth ? 20.0 : 10.0)
				.ToPixels()
				.ToFloat();
			var stroke = new PaintKey(color.ToPclColor(), width, FillType.Stroke, true, 0f, default(LineType), cap, false, default(ColorFilterSettings));
			return stroke;
		}

		public static PaintKey CreateForDrawingAnchorPoint()
		{
			// The anchor point is a solid opaque grey fill with width 0.
			var stroke = new PaintKey(Core.Framework.Extension.System.Color.FromArgb(255, 150, 150, 150), 0, FillType.Fill, true, 0f, default(LineType), default(Cap?), false, default(ColorFilterSettings));
			return stroke;
		}
	}
}
