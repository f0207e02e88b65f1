/*
 * Edits an integer drawing parameter in a recycler row with a material numeric control. The view
 * model's int Value, bounds and step are converted to the control's decimal properties, the
 * parameter Name becomes the control's hint, and colours come from the shared chart configuration.
 * OnAttachedToWindow then sets zero digits after the dot each time the row is attached.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingIntegerItemView : BaseRecyclerViewHolder<DrawingNumberParameterViewModel<int>>, IDoNotMoveRegion
    {
        private MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.drawing_parameter_control_integer_item_view_control);
        
        public DrawingSettingIntegerItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DrawingNumberParameterViewModel<int>>, DrawingNumberParameterViewModel<int>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Value uses the binding method's default mode, while the bounds and step below pass
            // MvxBindingMode.Default explicitly. Only MinValue and MaxValue go through the
            // nullable converter; Value and StepSize use the plain one.
            bindingSet.BindProperty(IncrementableNumericControl, v => v.Value, vm => vm.Value, IntToDecimalConverter.Instance);
            bindingSet.BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, NullableIntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            bindingSet.BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, NullableIntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            bindingSet.BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            
            // Hint is set through a setter lambda in a one-way binding, so changes to Name reach
            // the control but edits never flow back.
            bindingSet.BindOneWay(IncrementableNumericControl, (v, value) => { v.Hint = value; }, vm => vm.Name);
            
            bindingSet.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            bindingSet.BindMaterialIncrementableNumericControlColors(IncrementableNumericControl);
        }
        
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            IncrementableNumericControl.MaxDigitsAfterDot = 0;
        }
    }
}
