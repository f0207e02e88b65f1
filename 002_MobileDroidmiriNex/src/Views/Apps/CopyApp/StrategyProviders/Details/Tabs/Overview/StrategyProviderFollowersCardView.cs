/*
 * Shows a card of copier statistics: a loading indicator, the current and all-time copier counts,
 * the live copied capital and a nested three-month chart. CreateBindings binds the progress bar
 * and the content layout to the same IsLoading flag so that one shows while the other is hidden.
 * It also hands the chart its own view model as a data context, and Localize sets the fixed
 * captions.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	[Register("ctrader.StrategyProviderFollowersCardView")]
	public class StrategyProviderFollowersCardView : BindableView<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel>
	{
		/// <summary>
		/// This layout must contain the progress bar, the content layout and the chart view, as
		/// well as the text views, under the ids used below.
		/// </summary>
		protected override int LayoutId { get; } = Resource.Layout.fragment_strategy_provider_details_followers;

		public StrategyProviderFollowersCardView(Context context) : base(context, null)
		{ }

		public StrategyProviderFollowersCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{ }

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderFollowersCardView, IStrategyProviderFollowersCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The progress bar follows IsLoading directly. The content goes through a converter
			// that hides it when IsLoading is true, so loading and loaded states swap which part
			// is shown.
			bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsLoading)
					  .BindVisibility(Content, vm => vm.IsLoading, Converters.TrueToInvisibleFalseToVisibleConverter.Instance)
					  .BindText(ActiveFollowers, vm => vm.ActiveFollowersCount, NullableLongToStringConverter.Instance)
					  .BindText(AllTimeFollowers, vm => vm.AllTimeFollowersCount, NullableLongToStringConverter.Instance)
					  .BindText(LiveFollowingFunds, vm => vm.LiveFollowingFundsInUsdFormatted)
					  .BindDataContext(this.Chart, vm => vm.FollowersChartViewModel);
		}

		/// <summary>
		/// Sets the four static captions once from MobileStrings; they are not bound.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();

			this.CardLabel.Text = MobileStrings.Copiers;
			this.ActiveFollowersLabel.Text = MobileStrings.CurrentlyCopying;
			this.AllTimeFollowersLabel.Text = MobileStrings.AllTimeCopied;
			this.LiveFollowingFundsLabel.Text = MobileStrings.Copying_Capital_Live;
		}

		#region Properties

		private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.StrategyFollowersCard_ProgressView);
		/// <summary>
		/// Chart is a bindable view of its own, inflated as part of this card's layout and fed
		/// through the data-context binding above.
		/// </summary>
		private StrategyProviderFollowersChartView Chart => FindViewById<StrategyProviderFollowersChartView>(Resource.Id.StrategyFollowersCard_Chart);
		private ConstraintLayout Content => FindViewById<ConstraintLayout>(Resource.Id.StrategyFollowersCard_ContentLayout);
		private TextView CardLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_CardLabel);
		private TextView ActiveFollowersLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_ActiveFollowersLabel);
		private TextView ActiveFollowers => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_ActiveFollowers);
		private TextView AllTimeFollowersLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_AllTimeFollowersLabel);
		private TextView AllTimeFollowers => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_AllTimeFollowers);
		private TextView LiveFollowingFundsLabel => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_LiveInvestmentsLabel);
		private TextView LiveFollowingFunds => FindViewById<TextView>(Resource.Id.StrategyFollowersCard_LiveInvestments);

		#endregion
	}
}
