/*
 * Full-screen tabbed fragment for the period selector; it only supplies the layout id and the ids
 * of the tab layout, ribbon and ViewPager2 for the base class to use.
 */
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public class PeriodSelectorTabbedView : BaseFullScreenTabbedFragment<PeriodSelectorTabbedViewModel>
	{
		protected override int LayoutId => 2131427978;

		protected override int TabLayoutId => 2131233687;

		protected override int RibbonViewId => 2131232279;

		protected override int ViewPager2Id => 2131233820;
	}
}
