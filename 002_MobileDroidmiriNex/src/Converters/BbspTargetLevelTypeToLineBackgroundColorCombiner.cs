/*
 * Chooses an Android color for a Bbsp level line from the level type and the chart background, as
 * an MvvmCross combiner over two bound sources. One shared instance is exposed, and the
 * constructor is private.
 */
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.System;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BbspTargetLevelTypeToLineBackgroundColorCombiner : MvxValueCombiner<BbspLevelType, Color, Android.Graphics.Color>
	{
		private BbspTargetLevelTypeToLineBackgroundColorCombiner()
		{
		}

		public static readonly BbspTargetLevelTypeToLineBackgroundColorCombiner Instance
			= new BbspTargetLevelTypeToLineBackgroundColorCombiner();

		protected override Android.Graphics.Color Convert(BbspLevelType levelType, Color chartBackgroundColor)
		{
			switch (levelType)
			{
				case BbspLevelType.StopLoss:
					return ColorExtensions.ColorFromResourceId(Resource.Color.stoploss);
				case BbspLevelType.TakeProfit:
				case BbspLevelType.Entry:
					return ColorExtensions.ColorFromResourceId(Resource.Color.buy_or_sell_button_buy_side);
				// Any other level type takes the chart background color that is passed in,
				// converted from the framework color to an Android color.
				default:
					return chartBackgroundColor.ToAndroidColor();
			}
		}
	}
}
