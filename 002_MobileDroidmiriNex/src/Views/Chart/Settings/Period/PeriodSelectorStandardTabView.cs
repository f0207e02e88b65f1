/*
 * Adds nothing to PeriodSelectorTabViewBase; all behaviour is inherited from it.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public class PeriodSelectorStandardTabView : PeriodSelectorTabViewBase
	{
	}
}
