/*
 * Presents a full-screen login form as a fragment bound to ElronexLoginViewModel. CreateBindings
 * wires the inputs, check box and buttons to the view model's properties and commands, and
 * Localize fills labels and hints from MobileStrings. Each control is reached through an
 * expression-bodied property that calls FindViewById on every read, so both methods expect the
 * layout to be present when they run.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Elronex;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexLoginView : BaseFullScreenFragment<ElronexLoginViewModel>
    {
        #region Properties

        /// <summary>
        /// The layout resource id is supplied to the base fragment as a literal integer, not as a
        /// generated Resource constant.
        /// </summary>
        protected override int LayoutId => 2131427640;

        #endregion

        #region Methods

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexLoginViewModel>, ElronexLoginViewModel> bindingSet)
        {
            // The base bindings are added first, and this method only appends to the same binding
            // set.
            base.CreateBindings(view, bindingSet);
            bindingSet.BindChecked(RememberPasswordCheckBox, model => model.RememberPassword);
            bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, model => model.ForgotPasswordCommand);
            bindingSet.BindClickAndEnability(LoginButton, model => model.LoginCommand);
            bindingSet.BindClickAndEnability(CreateDemoAccountButton, model => model.CreateDemoAccountCommand);
            bindingSet.BindClickAndEnability(CreateLiveAccountButton, model => model.CreateLiveAccountCommand);
            // The field feeds EmailOrCtid rather than a plain email property, and its text goes
            // through the validation-aware binding extension.
            bindingSet.BindTextWithValidation(EmailEditText, model => model.EmailOrCtid);
            bindingSet.BindTextWithValidation(PasswordEditText, model => model.Password);
            // The logo image acts as a tap target, and a click on it runs
            // TroubleshootingClickCommand.
            bindingSet.BindClickAndEnability(LogoView, model => model.TroubleshootingClickCommand);
            // The language selector receives the nested SelectLanguageControlViewModel as its data
            // context, so its own bindings resolve against that object rather than the login view
            // model.
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);
        }

        protected override void Localize(View view)
        {
            // The base localization runs first, and the assignments below then replace the text of
            // this form's controls.
            base.Localize(view);

            CreateDemoAccountButton.Text = MobileStrings.Demo;
            CreateLiveAccountButton.Text = MobileStrings.Live;
            RememberPasswordCheckBox.Text = MobileStrings.RememberPassword;
            ForgotPasswordHyperlink.Text = MobileStrings.CIdLogin_Forgot_;
            LoginButton.Text = MobileStrings.Log_In;
            DoNotHaveAnAccountTextView.Text = MobileStrings.ElronexLoginView_DoNotHaveAnAccountYet_;
            EmailEditText.Hint = MobileStrings.Email;
            PasswordEditText.Hint = MobileStrings.Password;
        }
        #endregion

        #region Views

        ImageTextButton CreateDemoAccountButton => FindViewById<ImageTextButton>(Resource.Id.CreateDemoAccountButton);

        ImageTextButton CreateLiveAccountButton => FindViewById<ImageTextButton>(Resource.Id.CreateLiveAccountButton);

        CheckBox RememberPasswordCheckBox => FindViewById<CheckBox>(Resource.Id.RememberPasswordCheckBox);

        HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.ForgotPasswordHyperlink);

        Button LoginButton => FindViewById<Button>(Resource.Id.LoginButton);

        DecoratedEditText EmailEditText => FindViewById<DecoratedEditText>(Resource.Id.EmailEditText);
        
        DecoratedEditText PasswordEditText => FindViewById<DecoratedEditText>(Resource.Id.PasswordEditText);

        ImageView LogoView => FindViewById<ImageView>(Resource.Id.LogoView);

        TextView DoNotHaveAnAccountTextView => FindViewById<TextView>(Resource.Id.DoNotHaveAnAccountTextView);

        /// <summary>
        /// Unlike the other controls, this one is looked up by a literal integer id instead of a
        /// Resource.Id constant.
        /// </summary>
        SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(2131232436);
        #endregion
    }
}
