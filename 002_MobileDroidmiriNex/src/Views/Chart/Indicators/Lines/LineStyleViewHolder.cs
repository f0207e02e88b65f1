/*
 * Binds one color parameter row in the indicator parameter list. A text view shows the parameter's
 * Name, and a color selection control is bound two-way to its Color, so a pick in the control is
 * written back to the view model. Localize sets the control's caption apart from the bindings.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class LineStyleViewHolder : BaseRecyclerViewHolder<ColorParameterViewModel>
    {
        public LineStyleViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ColorParameterViewModel>, ColorParameterViewModel> bindingSet)
        {
            // The base bindings are created first, then this row's own bindings are added to the
            // same set.
            base.CreateBindings(view, bindingSet);

            TextView textTextView = view.FindViewById<TextView>(Resource.Id.text);
            ColorSelectionControl lookControl = view.FindViewById<ColorSelectionControl>(Resource.Id.combobox);

            bindingSet
                .BindText(textTextView, vm => vm.Name);

            // TwoWay lets a color chosen in the control update the view model as well as the
            // reverse.
            bindingSet
                .BindProperty(lookControl, control => control.Color, vm => vm.Color, MvxBindingMode.TwoWay);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            var lookControl = view.FindViewById<ColorSelectionControl>(Resource.Id.combobox);            
            
            // The caption is a fixed localized string, not a view model value.
            lookControl.Text = MobileStrings.Color;            
        }
    }
}
