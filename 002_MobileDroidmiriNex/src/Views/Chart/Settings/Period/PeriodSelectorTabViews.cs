/*
 * Declares two chart period selector tab views, each an empty sealed or open subclass of
 * PeriodSelectorTabViewBase with only a parameterless constructor.
 */
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Chart.Settings.Period;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public sealed class PeriodSelectorHeikinAshiTabView : PeriodSelectorTabViewBase
	{
		public PeriodSelectorHeikinAshiTabView()
		{
		}
	}

	public class PeriodSelectorRangeTabView : PeriodSelectorTabViewBase
	{
		public PeriodSelectorRangeTabView()
		{
		}
	}
}
