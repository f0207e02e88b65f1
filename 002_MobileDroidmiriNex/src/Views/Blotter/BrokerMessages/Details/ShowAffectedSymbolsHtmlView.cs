/*
 * Shows a broker message's HTML in an embedded WebView, with a button that runs
 * ShowAffectedSymbolsCommand. Bindings are added after the base class's own. The button caption is
 * set in Localize.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details
{
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.BindingContext;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
    using Mobile.Droid.miriNex.Views.Browser;
    using Mobile.Droid.miriNex.Views.WebView;

    public class ShowAffectedSymbolsHtmlView : InnerBrowserViewBase<ShowAffectedSymbolsHtmlViewModel>
    {
        protected override int LayoutId => 2131427423;

        protected override WebView WebView => FindViewById<WebView>(2131231222);

        private Button ViewAffectedSymbolsButton => FindViewById<Button>(2131231221);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ShowAffectedSymbolsHtmlViewModel>, ShowAffectedSymbolsHtmlViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The WebView content follows the Html property, and the button is bound to
            // ShowAffectedSymbolsCommand.
            bindingSet.BindHtmlContent(WebView, model => model.Html).BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand);

            // A new CommonWebViewClient is attached each time bindings are created.
            WebView.SetWebViewClient(new CommonWebViewClient());
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption is taken from MobileStrings after the base Localize has run.
            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }
    }
}
