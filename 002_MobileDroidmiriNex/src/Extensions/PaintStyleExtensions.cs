/*
 * Maps each fill type one-to-one onto the Android paint style of the same name. Any value other
 * than Fill, FillAndStroke or Stroke throws ArgumentOutOfRangeException.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class PaintStyleExtensions
	{
		public static Paint.Style ToAndroidPaintStyle(this FillType fillType)
		{
			switch (fillType)
			{
				case FillType.Fill:
				{
					return Paint.Style.Fill;
				}
				case FillType.FillAndStroke:
				{
					return Paint.Style.FillAndStroke;
				}
				case FillType.Stroke:
				{
					return Paint.Style.Stroke;
				}
				default:
				{
					throw new ArgumentOutOfRangeException(nameof(fillType), fillType, null);
				}
			}
		}
	}
}
