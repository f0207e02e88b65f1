/*
 * Applies a line type and a cap to an Android Paint.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PaintExtensions
	{
		public static void SetLineType(this Paint linePaint, LineType lineType)
		{
			// A null pattern leaves whatever path effect the paint already has. A non-null pattern
			// is passed as dash intervals with zero phase.
			if (lineType.Pattern != null)
			{
				var pathEffect = new DashPathEffect(lineType.Pattern, 0f);

				linePaint.SetPathEffect(pathEffect);
			}
		}

		public static void SetCap(this Paint linePaint, Cap cap)
		{
			switch (cap)
			{
				case Cap.Butt:
				{
					// Default value, so nothing to set
					break;
				}
				case Cap.Round:
				{
					linePaint.StrokeCap = Paint.Cap.Round;
					break;
				}
				default:
				{
					// Only Butt and Round are handled; any other cap throws.
					throw new ArgumentOutOfRangeException(nameof(cap), cap, null);
				}
			}
		}
	}
}
