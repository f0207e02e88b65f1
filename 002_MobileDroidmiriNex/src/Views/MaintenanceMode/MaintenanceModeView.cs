/*
 * Full-screen fragment for the maintenance screen. It binds the countdown hours, minutes and
 * seconds plus the maintenance message from the view model, and fills the static title, unit
 * captions and thank-you text from MobileStrings in Localize. Each view property looks its control
 * up on every access, so it works only after the base fragment has inflated the layout, which is
 * when BindAndLocalize runs.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.MaintenanceMode;

namespace Mobile.Droid.miriNex.Views.MaintenanceMode
{
    public class MaintenanceModeView : BaseFullScreenFragment<MaintenanceModeViewModel>
    {
        protected override int LayoutId { get; } = 2131427707;

        private TextView TitleTextView => FindViewById<TextView>(2131232557);
        private TextView HoursTextView => FindViewById<TextView>(2131232545);
        private TextView HoursCaptionTextView => FindViewById<TextView>(2131232547);
        private TextView MinutesTextView => FindViewById<TextView>(2131232550);
        private TextView MinutesCaptionTextView => FindViewById<TextView>(2131232552);
        private TextView SecondsTextView => FindViewById<TextView>(2131232553);
        private TextView SecondsCaptionTextView => FindViewById<TextView>(2131232555);
        private TextView MaintenanceMessageTextView => FindViewById<TextView>(2131232549);
        private TextView ThanksMessageTextView => FindViewById<TextView>(2131232556);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<MaintenanceModeViewModel>, MaintenanceModeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The "{0:00}" format pads each value to two digits, so 5 shows as "05" and 12 stays
            // "12".
            bindingSet.BindText(HoursTextView, vm => vm.Hour, StringFormatConverter.Instance, "{0:00}");
            bindingSet.BindText(MinutesTextView, vm => vm.Minute, StringFormatConverter.Instance, "{0:00}");
            bindingSet.BindText(SecondsTextView, vm => vm.Second, StringFormatConverter.Instance, "{0:00}");
            bindingSet.BindText(MaintenanceMessageTextView, vm => vm.MaintenanceMessage);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            TitleTextView.Text = MobileStrings.MaintenanceModeView_ThePlatformIsUnderMaintenanceRightNow;
            HoursCaptionTextView.Text = MobileStrings.Hours;
            MinutesCaptionTextView.Text = MobileStrings.Minutes;
            SecondsCaptionTextView.Text = MobileStrings.Seconds;
            ThanksMessageTextView.Text = MobileStrings.MaintenanceModeView_ThankYouForYourPatience;
        }
    }
}
