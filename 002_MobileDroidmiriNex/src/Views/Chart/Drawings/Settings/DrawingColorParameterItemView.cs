/*
 * Recycler row holder for a drawing's color parameter. The parameter name appears on a color
 * selection control, and a color the user picks there is written back to the view model. The row
 * background follows the chart's sheet panel background color.
 */
using Android.Views;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingColorParameterItemView : BaseRecyclerViewHolder<DrawingColorParameterViewModel>
    {
        public DrawingColorParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        ColorSelectionControl ColorSelectionControl => FindViewById<ColorSelectionControl>(Resource.Id.drawingParameter_colorSelection);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DrawingColorParameterViewModel>, DrawingColorParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // One-way: the name is display-only, so edits in the control never flow back.
            bindingSet
                .BindProperty(ColorSelectionControl, control => control.Text, vm => vm.Name, MvxBindingMode.OneWay);
            // Two-way, so a color chosen in the control is pushed into the view model's Color, and
            // changes from the view model update the control.
            bindingSet
                .BindProperty(ColorSelectionControl, control => control.Color, vm => vm.Color, MvxBindingMode.TwoWay);

            ColorSelectionControl.SetStyle(Resource.Style.ColorSelectionPanelLarge);

            bindingSet
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
        }
    }
}
