/*
 * Tints a chart item green when the bound integer equals the value given at construction, and with
 * the panel tint otherwise. It has a public constructor and no shared Instance, so each matching
 * value needs its own combiner.
 */
using Android.Graphics;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.Chart.Colors;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SelectedChartItemTintCombiner : MvxValueCombiner<IChartColorConfiguration, int?, Color>
	{
		private readonly int _matchingEnumValue;

		public SelectedChartItemTintCombiner(int matchingEnumValue)
		{
			_matchingEnumValue = matchingEnumValue;
		}

		protected override Color Convert(IChartColorConfiguration configuration, int? enumValue)
		{
			// A null enumValue never equals the stored int, so it takes the ToolsPanelTint branch.
			return enumValue == _matchingEnumValue ? Resource.Color.green.ColorFromResourceId() : configuration.ToolsPanelTint.ToAndroidColor();
		}
	}
}
