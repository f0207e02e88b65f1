/*
 * Shared base for the drawing parameter sheet buttons. It inflates one common layout, looks up the
 * icon, start divider and underline views by id, and binds the parts every parameter has.
 * Subclasses call base.CreateBindings, then add their own selected state and tint on the protected
 * ImageView.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	/// <summary>
	/// The TParameterView constraint refers back to this class, so the binding set is typed to the
	/// concrete subclass and its overrides get a set for their own view and view model types.
	/// </summary>
	public abstract class DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel> : BindableView<TParameterView, TParameterViewModel>
		where TParameterView : DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel>
		where TParameterViewModel : class, IDrawingParametersSheetParameterViewModel
	{
		protected DrawingParametersSheetParameterViewBase(Context context) : base(context, null)
		{
		}

		protected DrawingParametersSheetParameterViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		/// <summary>
		/// Expression-bodied, so each access runs FindViewById again instead of caching the view.
		/// </summary>
		protected ImageView ImageView => FindViewById<ImageView>(2131231518);

		private View StartDividerView => FindViewById<View>(2131231519);

		private View Underline => FindViewById<View>(2131231520);

		protected override int LayoutId => 2131427649;

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<TParameterView, TParameterViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			_ = bindingSet.BindClick(ImageView, vm => vm.TapCommand);
			_ = bindingSet.BindImageResourceFromId(ImageView, vm => vm.Icon, SheetDrawingParameterIconToImageIdConverter.Instance);
			_ = bindingSet.BindVisibility(StartDividerView, vm => vm.IsGroupStarter);
			// UnderlineColorCombiner turns the selection value and the chart color configuration
			// into one color, which is converted with ToAndroidColor before it is set as the
			// underline background.
			_ = bindingSet.BindOneWayCombining(Underline, (v, value) => v.SetBackgroundColor(value.ToAndroidColor()), UnderlineColorCombiner.Instance, v => v.IsSelected, vm => vm.MainThreadChartColorsViewModel.Configuration);
			_ = bindingSet.BindBackgroundToPclColor(StartDividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
		}
	}
}
