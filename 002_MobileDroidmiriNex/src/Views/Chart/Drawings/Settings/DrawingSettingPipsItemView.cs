/*
 * Binds a drawing's pips parameter to an incrementable numeric input in a recycler item. Unlike
 * the price item, the value is bound two-way directly. The control's allowed range comes from the
 * view model's MinValue and MaxValue, which flow only toward the view.
 */
using Android.Views;
using Core.Framework.Extension;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Action = System.Action;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingPipsItemView : BaseRecyclerViewHolder<PipsParameterViewModel>
    {
        public bool DoNotMoveRegion => false;

        /// <summary>
        /// Looked up afresh on each access, since the property body calls FindViewById every time.
        /// </summary>
        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl =>
            FindViewById<MaterialIncrementableNumericControl>(Resource.Id.drawingPipsParameterItemView_numericInput);

        public DrawingSettingPipsItemView(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<PipsParameterViewModel>, PipsParameterViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.MaxDigitsAfterDot = value,
                    vm => vm.MaxDigitsAfterDot)
                .BindProperty(MaterialIncrementableNumericControl, v => v.Value, vm => vm.Value,
                    MvxBindingMode.TwoWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue,
                    MvxBindingMode.OneWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue,
                    MvxBindingMode.OneWay)
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name)
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindMaterialIncrementableNumericControlColors(MaterialIncrementableNumericControl);
        }
    }
}
