/*
 * Shows a full-screen reset-password form bound to ElronexResetPasswordViewModel. The prompt text
 * and the email field are bound to the view model, the button runs ResetPasswordCommand, and
 * Localize sets the fixed note, the button label and the hint.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Elronex;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexResetPasswordView : BaseFullScreenFragment<ElronexResetPasswordViewModel>
    {
        #region Properties

        protected override int LayoutId => 2131427697;

        #endregion

        #region Methods

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexResetPasswordViewModel>, ElronexResetPasswordViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The prompt is bound to PromptText rather than localized here, so its wording is
            // decided by the view model.
            bindingSet.BindText(PleaseEnterYourEmailTextViewTextView, model => model.PromptText);
            bindingSet.BindTextWithValidation(EmailEditText, model => model.Email);
            bindingSet.BindClickAndEnability(ResetPasswordButton, model => model.ResetPasswordCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // This note is the only text view filled from MobileStrings, while the prompt above
            // stays under binding.
            TheResetLinkWillBeSentShortlyTextView.Text = MobileStrings.ElronexResetPasswordView_TheResetLinkWillBeSentShortly;
            ResetPasswordButton.Text = MobileStrings.ResetPassword;
            EmailEditText.Hint = MobileStrings.Email;
        }

        #endregion


        #region Views

        /// <summary>
        /// Each of these properties calls FindViewById on every read, and none of the results is
        /// cached.
        /// </summary>
        TextView PleaseEnterYourEmailTextViewTextView => FindViewById<TextView>(Resource.Id.PleaseEnterYourEmailTextView);
        
        DecoratedEditText EmailEditText => FindViewById<DecoratedEditText>(Resource.Id.EmailEditText);

        Button ResetPasswordButton => FindViewById<Button>(Resource.Id.ResetPasswordButton);
        
        TextView TheResetLinkWillBeSentShortlyTextView => FindViewById<TextView>(Resource.Id.TheResetLinkWillBeSentShortlyTextView);

        #endregion
    }
}
