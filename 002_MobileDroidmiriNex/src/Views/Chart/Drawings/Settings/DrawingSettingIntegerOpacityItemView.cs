/*
 * Works like the plain integer parameter row, but is typed to
 * IntegerOpacityDrawingParameterViewModel. Value, MinValue, MaxValue and StepSize are bound to the
 * material numeric control through int-to-decimal converters. Name is shown as the hint, and the
 * panel background and control colours come from the chart configuration. No opacity range is set
 * in code here; the limits come only from the bound MinValue and MaxValue.
 */
using Android.Views;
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
    public class DrawingSettingIntegerOpacityItemView : BaseRecyclerViewHolder<IntegerOpacityDrawingParameterViewModel>, IDoNotMoveRegion
    {
        /// <summary>
        /// Resolved with FindViewById on every access, so each binding call and the attach override
        /// look the control up again.
        /// </summary>
        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.drawing_parameter_control_integer_opacity_item_view_control);

        public DrawingSettingIntegerOpacityItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IntegerOpacityDrawingParameterViewModel>, IntegerOpacityDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindProperty(MaterialIncrementableNumericControl, v => v.Value, vm => vm.Value, IntToDecimalConverter.Instance);
            bindingSet.BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, NullableIntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            bindingSet.BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, NullableIntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            bindingSet.BindProperty(MaterialIncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance, mode: MvxBindingMode.Default);
            bindingSet.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => { v.Hint = value; }, vm => vm.Name);
            bindingSet.BindMaterialIncrementableNumericControlColors(MaterialIncrementableNumericControl);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Reapplied after the base attach handling each time the holder is attached, so the
            // control shows no digits after the dot for the int-backed value.
            MaterialIncrementableNumericControl.MaxDigitsAfterDot = 0;
        }
    }
}
