/*
 * Supplies a fixed minimum bar width of 11 pixels.
 */
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Services
{
	public class MinBarWidthProvider : IMinBarWidthProvider
	{
		public int MinBarWidthInPixels { get; } = 11;
	}
}
