/*
 * Shows one color choice in the drawing parameters sheet. On top of the shared base bindings, it
 * tints the icon with the view model's own color and marks it selected from IsSelected.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	public sealed class DrawingParametersSheetColorParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel>
	{
		public DrawingParametersSheetColorParameterView(Context context) : base(context)
		{
		}

		public DrawingParametersSheetColorParameterView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel> bindingSet)
		{
			// Registers the shared bindings from the base class. Skipping this call would leave
			// the tap command, icon, divider and underline unbound.
			base.CreateBindings(bindingSet);

			_ = bindingSet.BindImageTintFromColor(ImageView, vm => vm.Color, PclColorToAndroidColorConverter.Instance);
			_ = bindingSet.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
		}
	}
}
