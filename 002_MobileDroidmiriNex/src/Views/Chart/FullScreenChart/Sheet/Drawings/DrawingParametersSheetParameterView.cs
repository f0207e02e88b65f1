/*
 * A plain parameter button in the drawing parameters sheet. It adds to the base bindings a
 * selected state taken from IsSelected, and an icon tint chosen by the chart theme rather than by
 * a color on each item.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	public sealed class DrawingParametersSheetParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel>
	{
		public DrawingParametersSheetParameterView(Context context) : base(context)
		{
		}

		public DrawingParametersSheetParameterView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			_ = bindingSet.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);

			// The tint comes from a resource id that depends on the theme, so it changes when
			// MainThreadChartColorsViewModel reports a different Theme.
			_ = bindingSet.BindImageTintFromResourceId(ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
		}
	}
}
