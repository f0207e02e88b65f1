/*
 * A sheet row that pairs an option name with a switch. The text shows Name, the switch's checked
 * state is bound to IsSelected, and the label uses the quarter-transparent menu label colour from
 * the chart colour configuration.
 */
using AndroidX.AppCompat.Widget;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

[Android.Runtime.Register("mirinex.ChartOptionsSheetItemView")]
public sealed class ChartOptionsSheetItemView : BindableConstraintView<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel>
{
	public ChartOptionsSheetItemView(Android.Content.Context context) : base(context, null)
	{
	}

	public ChartOptionsSheetItemView(Android.Content.Context context, Android.Util.IAttributeSet attributeSet) : base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.chart_options_sheet_item_view;

	/// <summary>
	/// Found by id on every access rather than cached; CreateBindings looks up TextView twice.
	/// </summary>
	private Android.Widget.TextView TextView => FindViewById<Android.Widget.TextView>(Resource.Id.textView);

	private SwitchCompat Switch => FindViewById<SwitchCompat>(Resource.Id.switchComp);

	protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		bindingSet
			.BindText(TextView, vm => vm.Name)
			.BindChecked(Switch, vm => vm.IsSelected)
			.BindTextColorToPclColor(TextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
	}
}
