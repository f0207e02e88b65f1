/*
 * Resolves an onboarding color from an optional enum value and an optional color string, tried in
 * that order. It falls back to the green enum color when neither one yields a color.
 */
using System;
using Android.Graphics;
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// If the <see cref="FluidOnBoardingColor"/> is null, then it tries to parse the customColorString.
	/// If it doesn't work either, then it returns the default color (Green for now).
	/// </summary>
	public sealed class FluidOnBoardingColorCombiner : MvxValueCombiner<string?, FluidOnBoardingColor?, Color>
	{
		public static FluidOnBoardingColorCombiner Instance { get; } = new FluidOnBoardingColorCombiner();

		private FluidOnBoardingColorCombiner()
		{
		}

		protected override Color Convert(string? customColorString, FluidOnBoardingColor? fluidOnBoardingColor)
		{
			if (fluidOnBoardingColor != null)
			{
				Color color;

				// Only Green and Red are mapped. Any other enum value throws here instead of
				// falling through to the string.
				switch (fluidOnBoardingColor.Value)
				{
					case FluidOnBoardingColor.Green:
						color = ColorExtensions.ColorFromResourceId(Resource.Color.buy_or_sell_button_buy_side);
						break;
					case FluidOnBoardingColor.Red:
						color = ColorExtensions.ColorFromResourceId(Resource.Color.buy_or_sell_button_order_sell_side);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}

				return color;
			}

			if (customColorString != null && TryParseStringToColor(customColorString, out var customColor))
			{
				return customColor;
			}

			// The recursive call passes a non-null enum, so it takes the first branch and ends
			// after one level.
			return Convert(customColorString: null, FluidOnBoardingColor.Green);
		}

		private static bool TryParseStringToColor(string customColor, out Color color)
		{
			try
			{
				// ParseColor accepts forms such as #RRGGBB or #AARRGGBB. It throws
				// IllegalArgumentException for text it cannot read, and that exception is turned
				// into a false result.
				color = Color.ParseColor(customColor);
				return true;
			}
			catch (IllegalArgumentException)
			{
				color = Color.Transparent;
				return false;
			}
		}
	}
}
