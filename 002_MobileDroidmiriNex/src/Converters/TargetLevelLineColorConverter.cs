/*
 * Turns a level color enum into an Android Color by mapping it to a color resource id and then
 * resolving that id.
 */
using System;
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TargetLevelLineColorConverter : ValueConverter<TradingCentralLevelColor, Color>
	{
		public static readonly TargetLevelLineColorConverter Instance = new TargetLevelLineColorConverter();

		protected override Color TypedConvert(TradingCentralLevelColor value, object parameter)
		{
			return GetColorId(value).ColorFromResourceId();
		}

		/// <summary>
		/// Internal and static, so code in the same assembly can get the raw resource id without
		/// resolving a Color. Blue, Green and Red map to blue_1, green_2 and red, and any other
		/// value throws InvalidOperationException.
		/// </summary>
		internal static int GetColorId(TradingCentralLevelColor value)
		{
			switch (value)
			{
				case TradingCentralLevelColor.Blue:
				{
					return Resource.Color.blue_1;
				}
				case TradingCentralLevelColor.Green:
				{
					return Resource.Color.green_2;
				}
				case TradingCentralLevelColor.Red:
				{
					return Resource.Color.red;
				}
				default:
				{
					throw new InvalidOperationException();
				}
			}
		}
	}
}
