/*
 * Dialog telling the user that the end-user license agreement has been updated. It has two buttons
 * bound to the view model's acknowledge and more-details commands, plus localized header,
 * description and button captions.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.AgreementConfirm;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public sealed class EulaDialogFragment : BaseDialogFragment<IEulaViewModel>
    {
        protected override int LayoutId => Resource.Layout.layout_eula_dialog_fragment;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IEulaViewModel>, IEulaViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button drives exactly one command. No other view model state is bound, so the
            // dialog's text does not change after localization.
            bindingSet
                .BindClickAndEnability(AcknowledgeAndContinueButton, vm => vm.AcknowledgeAndContinueCommand)
                .BindClickAndEnability(MoreDetailsButton, vm => vm.MoreDetailsCommand);
        }

        /// <summary>
        /// All four texts, including the button captions, are set here from the localized string
        /// table rather than taken from the layout.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            HeaderTextView.Text = MobileStrings.AgreementConfirm_OurEulaForCTraderHasBeenUpdated;
            DescriptionTextView.Text = MobileStrings.AgreementConfirm_EndUserLicenseAgreementHasBeenUpdated;
            MoreDetailsButton.Text = MobileStrings.AgreementConfirm_MoreDetails;
            AcknowledgeAndContinueButton.Text = MobileStrings.AgreementConfirm_AcknowledgeAndContinue;
        }

        #region Fields

        /// <summary>
        /// Each view is looked up by id on every access rather than held in a field.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.eula_header_text_view);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.eula_description_text_view);
        private Button MoreDetailsButton => FindViewById<Button>(Resource.Id.eula_more_details_button);
        private Button AcknowledgeAndContinueButton => FindViewById<Button>(Resource.Id.eula_acknowledge_button);
        
        #endregion
    }
}
