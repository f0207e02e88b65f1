/*
 * A checkable parameter button in the drawing parameters sheet. Unlike the other parameter views,
 * it drives the icon's selected state from ParameterChecked, and it tints the icon from the chart
 * theme.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	public sealed class DrawingParametersSheetToggleParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel>
	{
		public DrawingParametersSheetToggleParameterView(Context context) : base(context)
		{
		}

		public DrawingParametersSheetToggleParameterView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// ImageView.Selected follows ParameterChecked, so the icon's look tracks the toggle
			// value each time the view model changes it.
			_ = bindingSet.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.ParameterChecked);
			_ = bindingSet.BindImageTintFromResourceId(ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
		}
	}
}
