/*
 * Binds one Fibonacci level row in a drawing-settings recycler list to its view model. A check box
 * follows IsDisplayed, and a numeric control edits Percentage through PercentConverter. The
 * bindings are built once in CreateBindings, while the control's lower bound is set in code each
 * time the row is attached.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterFibonacciLevelItemView : BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>
    {
        /// <summary>
        /// Both control properties call FindViewById on every access rather than caching the view,
        /// so each use looks the control up again inside ItemView.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.fibonacci_level_drawing_parameter_item_view_check_box);
        private IncrementableNumericControl NumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.fibonacci_level_drawing_parameter_item_view_numeric_control);
        
        public DrawingParameterFibonacciLevelItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>, FibonacciLevelDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindChecked(CheckBox, vm => vm.IsDisplayed);
            bindingSet.BindProperty(NumericControl, v => v.Value, vm => vm.Percentage, PercentConverter.Instance);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The floor of 0 is not bound from the view model; it is reapplied after the base
            // attach handling, so a recycled holder gets it again.
            NumericControl.MinValue = 0;
        }
    }
}
