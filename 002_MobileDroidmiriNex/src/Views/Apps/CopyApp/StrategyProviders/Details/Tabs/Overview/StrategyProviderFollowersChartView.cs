/*
 * Draws a three-month copier chart from three bar views, each with a text label. Each bar's
 * Percent property is bound to that month's percentage, and each label to that month's
 * preformatted text. Its view model arrives as the data context that the followers card binds to
 * FollowersChartViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	[Register("ctrader.StrategyProviderFollowersChartView")]
	public class StrategyProviderFollowersChartView : BindableView<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel>
	{
		/// <summary>
		/// The layout must hold all three bars and their labels under the StrategyFollowersChart
		/// ids used below.
		/// </summary>
		protected override int LayoutId { get; } = Resource.Layout.component_strategy_provider_followers_chart;

		public StrategyProviderFollowersChartView(Context context) : base(context, null)
		{ }

		public StrategyProviderFollowersChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{ }

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// BindProperty targets each bar's own Percent property rather than text. The months
			// are fixed at three, so another month needs its own bar id, properties and binding
			// pair.
			bindingSet.BindProperty(this.Month1Bar, view => view.Percent, vm => vm.Month1Percent)
					  .BindText(Month1BarLabel, vm => vm.Month1FormattedLabel)
					  .BindProperty(this.Month2Bar, view => view.Percent, vm => vm.Month2Percent)
					  .BindText(Month2BarLabel, vm => vm.Month2FormattedLabel)
					  .BindProperty(this.Month3Bar, view => view.Percent, vm => vm.Month3Percent)
					  .BindText(Month3BarLabel, vm => vm.Month3FormattedLabel);
		}

		#region Properties

		/// <summary>
		/// Bars and labels are paired by month number; each pair must match the Month1 to Month3
		/// view model properties bound above.
		/// </summary>
		private StrategyProviderFollowersChartBarView Month1Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.StrategyFollowersChart_Month1Bar);
		private TextView Month1BarLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersChart_Month1BarLabel);
		private StrategyProviderFollowersChartBarView Month2Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.StrategyFollowersChart_Month2Bar);
		private TextView Month2BarLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersChart_Month2BarLabel);
		private StrategyProviderFollowersChartBarView Month3Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.StrategyFollowersChart_Month3Bar);
		private TextView Month3BarLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersChart_Month3BarLabel);

		#endregion
	}
}
