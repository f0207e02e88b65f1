/*
 * Binds a drawing's price parameter to an incrementable numeric input in a recycler item. The
 * input's decimal precision, step size, hint text and colors all come from the view model.
 */
using Android.Views;
using Core.Framework.Extension;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Action = System.Action;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingPriceParameterItemView : BaseRecyclerViewHolder<PriceParameterViewModel>
    {
        /// <summary>
        /// Always false for this holder.
        /// </summary>
        public bool DoNotMoveRegion => false;

        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl =>
            FindViewById<MaterialIncrementableNumericControl>(Resource.Id.drawingPriceParameterItemView_numericInput);

        public DrawingPriceParameterItemView(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<PriceParameterViewModel>, PriceParameterViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Precision is bound first. The value then goes through the validation binding helper,
            // which here gets null as its third argument and the view model's StepSize as its
            // last. Name becomes the hint.
            bindingSet
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.MaxDigitsAfterDot = value,
                    vm => vm.MaxDigitsAfterDot)
                .BindWithValidation(MaterialIncrementableNumericControl, vm => vm.Value, null,
                    vm => vm.StepSize)
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name)
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindMaterialIncrementableNumericControlColors(MaterialIncrementableNumericControl);
        }
    }
}
