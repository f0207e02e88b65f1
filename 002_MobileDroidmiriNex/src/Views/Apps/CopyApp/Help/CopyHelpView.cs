/*
 * Help screen built on the inner-browser base class: a web view loads the view model's Url through
 * a CommonWebViewClient. Below it, a localized send-message button appears only when ShowSendEmail
 * is true. The button's click runs SendEmailCommand, and its enabled state follows that command.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Help;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    public class CopyHelpView : Browser.InnerBrowserViewBase<CopyHelpViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_help;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Set after the base class's layout setup, so this client replaces any client set
            // there.
            WebView.SetWebViewClient(new CommonWebViewClient());
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<CopyHelpViewModel>, CopyHelpViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindUrl(WebView, viewModel => viewModel.Url)
                .BindVisibility(SendUsMessageButtonContainer, viewModel => viewModel.ShowSendEmail)
                .BindClickAndEnability(SendUsMessageButtonContainer, viewModel => viewModel.SendEmailCommand);
        }
        
        protected override void Localize(View view)
        {
            base.Localize(view);
            SendUsMessageTextView.Text = MobileStrings.Copy_SendUsAMessage;
        }

        private TextView SendUsMessageTextView => FindViewById<TextView>(Resource.Id.sendUsMessageTextView);
        private ConstraintLayout SendUsMessageButtonContainer => FindViewById<ConstraintLayout>(Resource.Id.sendUsMessageButtonContainer);
        /// <summary>
        /// Supplies the base class with the web view found by this layout's newDeviceHelpWebView
        /// id.
        /// </summary>
        protected override Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.newDeviceHelpWebView);
    }
}
