/*
 * Turns LineParameters into a stroke Paint fetched from the shared PaintCache, passing its color,
 * width, line type and an anti-alias flag that defaults to off.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public static class LineParametersExtensions
	{
		public static Paint CreateLinePaint(this LineParameters lineParameters, bool needAntiAlias = false)
		{
			return PaintCache.Instance.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, needAntiAlias);
		}
	}
}
