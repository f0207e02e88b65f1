/*
 * Recycler row holder for a boolean drawing parameter. A title shows the parameter name, and a
 * switch is bound two-way to Value, so toggling it updates the view model and model changes move
 * the switch. The row background tracks the chart's sheet panel background color.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterSwitchItemView : BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>
    {
        public DrawingParameterSwitchItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Resolved by id from the row's item view on every access.
        /// </summary>
        SwitchCompat Switch => FindViewById<SwitchCompat>(Resource.Id.drawingParameter_switch);

        TextView TitleView => FindViewById<TextView>(Resource.Id.drawingParameter_title);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>, SwitchBooleanParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(TitleView, vm => vm.Name)
                .BindChecked(Switch, vm => vm.Value, MvxBindingMode.TwoWay)
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
        }
    }
}
