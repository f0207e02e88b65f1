/*
 * Connects one date-property row to its view model through a single NullableDateEditText. The
 * bindings cover error or warning text and its style, the background, the date value, the picker's
 * default date, the formatted text, the hint, the dialog title and the enabled state. All bindings
 * are added to the set passed in, and then the base CreateBindings is called.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileDatePropertyViewHolder : BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>
    {
        public ProfileDatePropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>, KycProfileDatePropertyViewModel> bindingSet)
        {
            var input = view.FindViewById<NullableDateEditText>(Resource.Id.input);

            bindingSet.BindProperty(input, textInput => textInput.Error, vm => vm.ErrorOrWarning);
            // HasWarnings true selects Input_Warning_ErrorTextAppearance and false selects
            // Input_ErrorTextAppearance, so the same Error text is styled differently for warnings
            // and errors.
            bindingSet.BindProperty(input, inputLayout => inputLayout.ErrorTextAppearance, vm => vm.HasWarnings,
                BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Style.Input_Warning_ErrorTextAppearance, Resource.Style.Input_ErrorTextAppearance));
            // The first value is the warning colour, used when there are warnings. Otherwise
            // the background is transparent.
            bindingSet.BindProperty(input, textInput => textInput.BackgroundColorResourceId, vm => vm.HasWarnings,
                BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.color_7f050057, Android.Resource.Color.Transparent));

            // Date binds to Value in the default mode, while Text below is fed one-way from
            // TextValue, so what is displayed comes from TextValue rather than from Date.
            bindingSet.BindProperty(input, editText => editText.Date, vm => vm.Value);
            bindingSet.BindProperty(input, editText => editText.DefaultDateTimeForPicker, model => model.DefaultValue);
            // The format string pads day and month to two digits and the year to four, so day 5 of
            // month 3 shows as 05/03/ followed by the year.
            bindingSet.BindProperty(input, v => v.Text, vm => vm.TextValue, StringFormatConverter.Instance, "{0:dd/MM/yyyy}", MvxBindingMode.OneWay);
            bindingSet.BindProperty(input, editText => editText.Hint, model => model.Title);
            // The picker dialog reuses Title, the same value that supplies the hint.
            bindingSet.BindProperty(input, editText => editText.DialogTitle, model => model.Title, MvxBindingMode.OneWay);

            bindingSet.BindEnability(input, model => model.IsEnabled);

            base.CreateBindings(view, bindingSet);
        }
    }
}
