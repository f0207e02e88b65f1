/*
 * Binds one editable string property of a profile to a DecoratedEditText in a recycler row. Error
 * text comes from ErrorOrWarning, while HasWarnings selects the error text appearance and
 * background from pairs of resources. Value, enabled state, hint, input type and text direction
 * follow the view model, and the last two are both converted from Kind. The base class adds its
 * own bindings after these.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using MvvmCross.Binding.Droid.BindingContext;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileStringPropertyViewHolder : BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>
    {
        public ProfileStringPropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>, KycProfileStringPropertyViewModel> bindingSet)
        {
            // One lookup serves every binding below, which all target this single input.
            var textInput = view.FindViewById<DecoratedEditText>(Resource.Id.textInput);
            
            bindingSet.BindProperty(textInput, textInput => textInput.Error, vm => vm.ErrorOrWarning);
            // HasWarnings selects one resource from each pair: the orange style or the plain hint
            // style here, and the warning color or transparent below.
            bindingSet.BindProperty(textInput, input => input.ErrorTextAppearance, vm => vm.HasWarnings, BoolToResourceConverter.Instance, 
                new BoolToIntConverterValues(Resource.Style.CBox_HintTextAppearance_Orange, 
                    Resource.Style.CBox_HintTextAppearance));
            bindingSet.BindProperty(textInput, input => input.BackgroundColorResourceId, vm => vm.HasWarnings, BoolToResourceConverter.Instance, 
                new BoolToIntConverterValues(Resource.Color.input_warning_background_color, 
                    Android.Resource.Color.Transparent));

            // The chained calls add four bindings to the same set, each one on the same text
            // input.
            bindingSet.BindProperty(textInput, text => text.Text, model => model.Value)
                .BindEnability(textInput, model => model.IsEnabled)
                .BindProperty(textInput, "Hint", model => model.Title)
                .BindProperty(textInput, text => text.InputType, model => model.Kind, StringPropertyKindToInputTypesConverter.Instance);
            bindingSet.BindProperty(textInput, text => text.TextDirection, model => model.Kind, StringPropertyKindToTextDirectionConverter.Instance);

            // The base class adds its bindings only after this class's input bindings.
            base.CreateBindings(view, bindingSet);
        }
    }
}
