/*
 * Shows the HTML details of a broker message inside an embedded WebView, together with a trade
 * panel bound to TradeViewModel. Which of the trade panel and the not-applicable message is
 * visible depends on IsSymbolApplicable. After the layout is created, a ViewStub in it is
 * inflated.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details
{
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.BindingContext;
    using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
    using Mobile.Droid.miriNex.Views.Browser;
    using Mobile.Droid.miriNex.Views.WebView;

    public class CreateOrderDetailsHtmlView : InnerBrowserViewBase<CreateOrderHtmlViewModel>
    {
        /// <summary>
        /// Resource id of the fragment layout that the base class inflates.
        /// </summary>
        protected override int LayoutId => 2131427424;

        protected override WebView WebView => FindViewById<WebView>(2131231225);

        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231095);

        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(2131231101);

        private ViewStub ViewStub => FindViewById<ViewStub>(2131231224);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CreateOrderHtmlViewModel>, CreateOrderHtmlViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The trade view and the not-applicable text are both driven by IsSymbolApplicable,
            // with opposite sense, so they swap with each other.
            bindingSet
                .BindHtmlContent(WebView, model => model.Html)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable).BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable);

            // Each call to CreateBindings installs a fresh CommonWebViewClient on the WebView.
            WebView.SetWebViewClient(new CommonWebViewClient());
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Inflation happens only after the base layout setup has completed.
            Inflate();
        }

        private void Inflate()
        {
            // Android's ViewStub.Inflate removes the stub from its parent, so it works once. A
            // second call throws, and later lookups by the stub's id find nothing.
            ViewStub.Inflate();
        }
    }
}
