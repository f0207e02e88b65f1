/*
 * Binds a pending-order expiry view model to a layout made of an expiry checkbox, a date field, a
 * time field and a duration label. CreateBindings wires each child to the model, and Localize
 * fills in the captions, hints and picker dialog titles. The child views are looked up by id from
 * the inflated layout each time they are used.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Converters;
using Mobile.Views;
using MvvmCross.Binding.BindingContext;
using R = Mobile.LocalizedStrings.MobileStrings;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.PendingOrderExpiryControl")]
    public sealed class PendingOrderExpiryControl : BindableView<PendingOrderExpiryControl,
                                                          IPendingOrderExpiryViewModel>
    {
        public PendingOrderExpiryControl(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Isolated;

        protected override int LayoutId => Resource.Layout.pending_order_expiry_control;

        protected override void CreateBindings
            (MvxFluentBindingDescriptionSet<PendingOrderExpiryControl, IPendingOrderExpiryViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The checkbox and the hidden content group are both driven by IsEnabled, so the date
            // and time fields' visibility follows the expiry toggle.
            bindingSet
               .BindChecked(CheckBox, vm => vm.IsEnabled, hidden: HiddenGroup,
                    hiddenAppliedToView: vm => vm.IsEnabled)
               .BindText(DateEditText, c => c.Date, vm => vm.Date,
                    converter: StringFormatConverter.Instance, param: "{0:dd/MM/yyyy}")
               .BindText(TimeEditText, c => c.Time, vm => vm.Time,
                    converter: StringFormatConverter.Instance, param: "{0:hh\\:mm}")
               .BindText(DurationTextView, vm => vm.Duration.Value, converter: StringFormatConverter.Instance,
                    converterParameter: R.Duration_0);
        }

        protected override void Localize()
        {
            base.Localize();

            CheckBox.Text = R.Expiry;

            // DialogTitle is the caption of the picker dialog opened from each field, separate
            // from the hint shown while it is empty.
            DateEditText.DialogTitle = R.ExpiryDate;
            DateEditText.Hint = R.Date;

            TimeEditText.DialogTitle = R.ExpiryTime;
            TimeEditText.Hint = R.Time;
        }

        /// <summary>
        /// Each of these properties calls FindViewById again on every access; none of them caches
        /// the view.
        /// </summary>
        private TextView DurationTextView => FindViewById<TextView>(Resource.Id.duration_text_view);
        private DateEditText DateEditText => FindViewById<DateEditText>(Resource.Id.date_edit_text);
        private TimeEditText TimeEditText => FindViewById<TimeEditText>(Resource.Id.time_edit_text);
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.order_expiration_radio_button);
        private Group HiddenGroup => FindViewById<Group>(Resource.Id.hidden_content_group);
    }
}
