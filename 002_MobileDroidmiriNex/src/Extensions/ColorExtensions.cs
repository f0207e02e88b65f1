/*
 * Converts colors between the framework color type and Android's color type, resolves color
 * resources, and sets Android color alpha from a percentage.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Extensions;
using Application = Android.App.Application;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class ColorExtensions
	{
		public static Android.Graphics.Color ToAndroidColor(this Color color)
		{
			// Android's constructor takes red, green, blue and then alpha, while FromArgb below
			// takes alpha first.
			return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
		}

		public static Color ToPclColor(this Android.Graphics.Color androidColor)
		{
			return Color.FromArgb(androidColor.A, androidColor.R, androidColor.G, androidColor.B);
		}

		public static Android.Graphics.Color ColorFromResourceId(this int resourceId)
		{
			// ContextCompat.GetColor returns a packed ARGB int, resolved through the application
			// context, and that int is wrapped as a color.
			return new Android.Graphics.Color(ContextCompat.GetColor(Application.Context, resourceId));
		}

		public static Android.Graphics.Color AddHalfTransparency(this Android.Graphics.Color color)
		{
			return color.AddTransparency(50);
		}

		public static Android.Graphics.Color AddTransparency(this Android.Graphics.Color originalColor, byte opacityPercent)
		{
			Android.Graphics.Color color = originalColor;
			color.A = opacityPercent.ToAlpha();
			return color;
		}

		private static byte ToAlpha(this byte opacityPercent)
		{
			// Integer math truncates, so 50 gives 255*50/100 = 127. A percentage above 100
			// overflows the checked cast: for example, 101 gives 257 and throws OverflowException.
			return checked((byte)(255 * opacityPercent / 100));
		}
	}
}
