/*
 * Shows a follower's ROI card by wiring a layout's child views to an IFollowerRoiCardViewModel.
 * The base view inflates the layout named by LayoutId. OnLayoutReady sets how each statistic
 * period item is built, CreateBindings feeds the period list, chart and extremum views from the
 * view model, and Localize fills two fixed labels.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;

/// <summary>
/// Registers the class with Android under this Java name so layout XML can refer to it.
/// </summary>
[Register("mirinex.FollowerRoiCardView")]
public class FollowerRoiCardView : BindableView<FollowerRoiCardView, IFollowerRoiCardViewModel>
{
	/// <summary>
	/// Each child view is looked up by id on every access, not cached, so it resolves only once the
	/// layout is inflated.
	/// </summary>
	private TextView CardLabel => FindViewById<TextView>(Resource.Id.CardLabelView);

	private TextView UpdateIntervalLabel => FindViewById<TextView>(Resource.Id.UpdateIntervalLabel);

	private RoiExtremumView RoiExtremumView => FindViewById<RoiExtremumView>(Resource.Id.ExtremumView);

	private ExtendedRoiChartView RoiChartView => FindViewById<ExtendedRoiChartView>(Resource.Id.RoiChartView);

	private HorizontalItemsControl StatisticPeriodItemsView => FindViewById<HorizontalItemsControl>(Resource.Id.StatisticPeriodItemsView);

	protected override int LayoutId => Resource.Layout.follower_roi_card_layout;

	/// <summary>
	/// Chains with a null attribute set, for creating the view from code.
	/// </summary>
	public FollowerRoiCardView(Context context)
		: this(context, null)
	{
	}

	/// <summary>
	/// Used when the view is inflated from XML, where Android passes the attribute set.
	/// </summary>
	public FollowerRoiCardView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
	}

	protected override void OnLayoutReady()
	{
		base.OnLayoutReady();
		// Each period item becomes a CopyHorizontalStatisticPeriodItemsView whose DataContext is
		// the item cast to IRoiPeriodViewModel.
		StatisticPeriodItemsView.SetViewFactory((object viewModel, Context context) => new CopyHorizontalStatisticPeriodItemsView(context)
		{
			DataContext = viewModel.CastTo<IRoiPeriodViewModel>()
		});
	}

	protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerRoiCardView, IFollowerRoiCardViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		bindingSet.BindProperty(StatisticPeriodItemsView, (HorizontalItemsControl v) => v.ItemsSource, (IFollowerRoiCardViewModel vm) => vm.StatisticPeriodsList);
		// The extremum view binds to the chart view model's own ExtremumViewModel, so both views
		// read the same chart state.
		bindingSet.BindDataContext(RoiExtremumView, (IFollowerRoiCardViewModel vm) => vm.RoiChartViewModel.ExtremumViewModel);
		bindingSet.BindDataContext(RoiChartView, (IFollowerRoiCardViewModel vm) => vm.RoiChartViewModel);
	}

	protected override void Localize()
	{
		base.Localize();
		// Both texts are set once from the string resources rather than bound.
		CardLabel.Text = Mobile.LocalizedStrings.MobileStrings.ROI_Percent;
		UpdateIntervalLabel.Text = Mobile.LocalizedStrings.MobileStrings.FollowerRoiCardView_UpdatedOnADailyBasis;
	}
}
