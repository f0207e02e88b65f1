/*
 * A list footer row inflated from chart_frame_period_footer_view. Its image acts as a button for
 * the view model's ClickCommand and is tinted by the chart theme, while its divider takes the
 * sheet panel divider colour.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

public sealed class ChartFramePeriodFooterView : BaseListItemView<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel>
{
	public ChartFramePeriodFooterView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent) : base(mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.chart_frame_period_footer_view)
	{
	}

	protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// Clicks and the enabled state of the image follow ClickCommand. Before tinting,
		// ThemeToChartSelectableIconResourceIdConverter maps the theme to a drawable resource id.
		bindingSet
			.BindClickAndEnability(ImageView, vm => vm.ClickCommand)
			.BindBackgroundToPclColor(Divider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
			.BindImageTintFromResourceId(ImageView, (IChartFramePeriodFooterViewModel vm) => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
	}

	/// <summary>
	/// Looked up inside Content on every access rather than cached, so each binding that names
	/// ImageView or Divider runs its own lookup.
	/// </summary>
	private ImageView ImageView => Content.FindViewById<ImageView>(Resource.Id.dragRoundCornersImageView);

	private View Divider => Content.FindViewById<View>(Resource.Id.dividerView);
}
