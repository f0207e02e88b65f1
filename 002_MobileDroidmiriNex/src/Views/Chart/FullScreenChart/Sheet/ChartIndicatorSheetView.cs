/*
 * A sheet that lists recently used chart indicators and offers search and edit entry points.
 * CreateBindings first sets how the recycler builds its rows, then binds items, visibility,
 * commands and colours from the view model. Localize fills the title and search texts. Showing the
 * sheet through its own Visibility setter also returns the recent list to its first item.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Menu;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Register("mirinex.ChartIndicatorSheetView")]
public class ChartIndicatorSheetView : BindableConstraintView<ChartIndicatorSheetView, IChartIndicatorSheetViewModel>
{
	public ChartIndicatorSheetView(Context context) : base(context, null)
	{
	}

	public ChartIndicatorSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
	{
	}

	public override InflatePriority InflatePriority => InflatePriority.Normal;

	protected override int LayoutId => Resource.Layout.chart_indicator_sheet_view;

	/// <summary>
	/// Hides View.Visibility rather than overriding it, so the scroll reset below runs only when
	/// the assignment is made through a ChartIndicatorSheetView reference. Assigning through a
	/// plain View reference changes visibility without the reset.
	/// </summary>
	public new ViewStates Visibility
	{
		set
		{
			base.Visibility = value;

			if (value == ViewStates.Visible)
			{
				// Each time the sheet becomes visible, the recent list jumps back to its start.
				// The null check skips this when no recycler with that id is found.
				RecentlyUsedItemsView?.ScrollToPosition(0);
			}
		}
	}

	private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

	private DecoratedRecyclerView RecentlyUsedItemsView => FindViewById<DecoratedRecyclerView>(Resource.Id.recentlyUsedItemsView);

	private TextView SearchText => FindViewById<TextView>(Resource.Id.searchText);

	private ImageView SearchImage => FindViewById<ImageView>(Resource.Id.searchImageView);

	private View DividerView => FindViewById<View>(Resource.Id.dividerView);

	private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.editImageView);

	protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartIndicatorSheetView, IChartIndicatorSheetViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// Registered before the bindings are applied, so rows of the recent list are built as
		// ChartIndicatorSheetItemViewHolder.
		RecentlyUsedItemsView.SetViewHolderCreator((View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) => new ChartIndicatorSheetItemViewHolder(itemView, context));

		// One flag, IsRecentlyUsedIndicatorsVisible, shows or hides the list, its divider and its
		// title together. The search text and the search icon both invoke Search, and the icon's
		// tint resource comes from the theme.
		bindingSet
			.BindItemsSource(RecentlyUsedItemsView, vm => vm.RecentlyUsedIndicators)
			.BindVisibility(RecentlyUsedItemsView, vm => vm.IsRecentlyUsedIndicatorsVisible)
			.BindVisibility(DividerView, vm => vm.IsRecentlyUsedIndicatorsVisible)
			.BindVisibility(TitleTextView, vm => vm.IsRecentlyUsedIndicatorsVisible)
			.BindClickAndEnability(SearchText, vm => vm.Search)
			.BindClickAndEnability(SearchImage, vm => vm.Search)
			.BindClickAndEnability(EditImageView, vm => vm.Edit)
			.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
			.BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
			.BindTextColorToPclColor(TitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground)
			.BindTextColorToPclColor(SearchText, vm => vm.MainThreadChartColorsViewModel.Configuration.HintTextColor)
			.BindImageTintFromResourceId(SearchImage, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
	}

	/// <summary>
	/// Both texts are set in code from MobileStrings rather than bound, so they take the strings
	/// current when Localize runs.
	/// </summary>
	protected override void Localize()
	{
		base.Localize();

		TitleTextView.Text = MobileStrings.RecentlyUsed;
		SearchText.Text = MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
	}
}
