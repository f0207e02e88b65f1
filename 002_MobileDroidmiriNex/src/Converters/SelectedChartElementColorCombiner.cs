/*
 * Combines a chart color configuration with a selection flag into the color for a chart tools
 * element.
 */
using Android.Graphics;
using MvvmCross.Binding.Combiners;
using Mobile.ViewModels.Chart.Colors;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SelectedChartElementColorCombiner : MvxValueCombiner<IChartColorConfiguration, bool, Color>
	{
		public static readonly SelectedChartElementColorCombiner Instance = new();

		private SelectedChartElementColorCombiner()
		{
		}

		protected override Color Convert(IChartColorConfiguration configuration, bool isSelected)
		{
			// Selected elements get the green resource color; otherwise the configuration's
			// ToolsPanelTint is used, so configuration is read only when isSelected is false.
			return isSelected ? Resource.Color.green.ColorFromResourceId() : configuration.ToolsPanelTint.ToAndroidColor();
		}
	}
}
