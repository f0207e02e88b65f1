/*
 * Describes how a chart line is stroked: its color, its width in pixels and whether it is solid,
 * dashed or dot-dashed.
 */
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public struct LineParameters
	{
		public LineParameters(Color color, float widthInPixels, float dash = 0)
			: this()
		{
			Color = color;
			WidthInPixels = widthInPixels;
			// A dash of zero gives a solid line; any other value, such as 4, gives
			// LineType.Dash(4).
			LineType = dash == 0 ? LineType.Solid : LineType.Dash(dash);
		}

		public static LineParameters CreateDotDash(Color color, float width)
		{
			return new LineParameters { Color = color, WidthInPixels = width, LineType = LineType.DashAndDot() };
		}

		public Color Color { get; set; }
		public float WidthInPixels { get; private set; }
		public LineType LineType { get; private set; }
	}
}
